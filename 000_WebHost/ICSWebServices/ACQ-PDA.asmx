<%@ WebService Language="C#" Class="ElveZa.PDAService, ElveZa.PDAService" %>
