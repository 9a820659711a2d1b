<%@ WebService Language="C#" Class="ElveZa.CMService, ElveZa.CMService" %>
