<%@ Application Inherits="VelsaTor.Global" %>
