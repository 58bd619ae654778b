/*
 * Shapes the platform's JSON answers are deserialized into; each answer type extends the
 * errcode/errmsg pair, so every call can be checked the same way.
 */
using System.Collections.Generic;

namespace IXTEZO.WeiXin
{
    /// <summary>微信接口返回码 (errcode).</summary>
    public enum ReturnCode
    {
        /// <summary>
        /// Only success is named; other codes still deserialize as unnamed enum values and simply
        /// compare unequal to it.
        /// </summary>
        请求成功 = 0
    }

    /// <summary>回复消息类型</summary>
    public enum ResponseMsgType
    {
        text,
        news
    }

    /// <summary>微信接口的返回: errcode/errmsg.</summary>
    public class JsonReturnCode
    {
        public ReturnCode errcode { get; set; }
        public string errmsg { get; set; }
    }

    /// <summary>access_token 的返回</summary>
    public class JsonAccessToken : JsonReturnCode
    {
        public string access_token { get; set; }
    }

    /// <summary>上传图文素材、缩略图的返回</summary>
    public class JsonMedia : JsonReturnCode
    {
        public string media_id { get; set; }
        public string thumb_media_id { get; set; }
    }

    /// <summary>用户分组</summary>
    public class WXGroup
    {
        public int id { get; set; }
        public string name { get; set; }
        public int count { get; set; }
    }

    /// <summary>查询分组的返回</summary>
    public class JsonGroup : JsonReturnCode
    {
        public List<WXGroup> groups { get; set; }
    }

    /// <summary>群发的返回; jsonSendResults holds one result per group sent to.</summary>
    public class JsonSendResult : JsonReturnCode
    {
        /// <summary>
        /// The same type is nested: the outer object carries the first failure, the list each
        /// group's own answer.
        /// </summary>
        public List<JsonSendResult> jsonSendResults { get; set; }
    }
}
