// Stand-in for the share SDK (namespace cn.sharesdk.unity3d): only the members SDKManager calls.
// It reaches no platform: each share is answered at once through shareHandler with Success and a
// result made from the content it was given.
namespace cn.sharesdk.unity3d
{
    using System.Collections;
    using Newtonsoft.Json;
    using UnityEngine;

    public enum PlatformType
    {
        SMS,
        WeChat,
        Mail,
    }

    public enum ContentType
    {
        Webpage,
    }

    public enum ResponseState
    {
        Success,
        Fail,
        Cancel,
    }

    public delegate void ShareHandler(int reqID, ResponseState state, PlatformType type, Hashtable result);

    public class ShareSDK : MonoBehaviour
    {
        public ShareHandler shareHandler;
        private int reqID;

        /// <summary>The player picks the first platform of the list.</summary>
        public int ShowPlatformList(PlatformType[] platforms, ShareContent content, int x, int y)
        {
            return ShareContent(platforms[0], content);
        }

        public int ShareContent(PlatformType platform, ShareContent content)
        {
            Hashtable result = new Hashtable(content.fields);
            result["platform"] = platform.ToString();
            shareHandler(++reqID, ResponseState.Success, platform, result);
            return reqID;
        }
    }

    public class ShareContent
    {
        internal readonly Hashtable fields = new Hashtable();

        public void SetText(string text) { fields["text"] = text; }
        public void SetImageUrl(string imageUrl) { fields["imageUrl"] = imageUrl; }
        public void SetTitle(string title) { fields["title"] = title; }
        public void SetTitleUrl(string titleUrl) { fields["titleUrl"] = titleUrl; }
        public void SetSite(string site) { fields["site"] = site; }
        public void SetSiteUrl(string siteUrl) { fields["siteUrl"] = siteUrl; }
        public void SetUrl(string url) { fields["url"] = url; }
        public void SetComment(string comment) { fields["comment"] = comment; }
        public void SetMusicUrl(string musicUrl) { fields["musicUrl"] = musicUrl; }
        public void SetShareType(int shareType) { fields["shareType"] = shareType; }
    }

    public static class MiniJSON
    {
        public static string jsonEncode(object json)
        {
            return JsonConvert.SerializeObject(json);
        }
    }
}
