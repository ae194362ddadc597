<%@ Page language="c#" AutoEventWireup="false" Inherits="CydaNex.Tools.genimage" %>
