<%@ WebService Language="C#" Class="ElveZa.TUVService, ElveZa.TUVService" %>
