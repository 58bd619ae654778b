<%@ WebHandler Language="C#" Class="IXTEZO.Web.FriendLink.ApplyHandler" %>
