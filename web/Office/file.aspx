<%@ Page language="c#" AutoEventWireup="false" Inherits="CydaNex.Office.File" %>
