<%@ WebHandler Language="C#" Class="IXTEZO.Web.Manager.UploadHandler" %>
