/*
 * Holds the fixed strings used to build and read launch links, and a property bag for token-login
 * fields. Each full scheme-host constant is joined at compile time from a scheme, the separator
 * and a host, so editing one part changes every value built from it.
 */
using System;
using System.Security.AccessControl;
using NemoFramework.Module.RestAPI;
using NemoFramework.Utils.Json;

namespace NemoFramework.Service.RestAPI
{
    /// <summary>
    /// A launch link is a scheme, then "://", then a host, with parameters named by the Key
    /// constants.
    /// </summary>
    public class LinkStart
    {
        /// <summary>
        /// 协议
        /// </summary>
        public const String XyScheme = "torrera";
        /// <summary>
        /// Only the join-meeting host is paired with this scheme below; every other host uses
        /// XyScheme alone.
        /// </summary>
        public const String XyPrivateScheme = "torrera-private";

        /// <summary>
        /// Scheme分隔符
        /// </summary>
        public const String SchemeHostHyphen = @"://";

        /// <summary>
        /// Host内容定义
        /// </summary>
        public const String HostJoinMeeting = "joinMeeting";

        public const String HostWxwork = "wxworklocal";
        public const String HostThirdAuth = "thirdAuth";
        public const String HostAnnoCall = "annoCall";
        public const String HostOutlook = "OutlookAddin";

        /// <summary>
        /// 完整协议Scheme
        /// </summary>
        public const String SchemeHostJoinMeeting = XyScheme + SchemeHostHyphen + HostJoinMeeting;
        public const String SchemeHostJoinMeetingPri = XyPrivateScheme + SchemeHostHyphen + HostJoinMeeting;
        public const String SchemeHostWxwork = XyScheme + SchemeHostHyphen + HostWxwork;
        public const String SchemeHostThirdAuth = XyScheme + SchemeHostHyphen + HostThirdAuth;
        public const String SchemeHostAnnoCall = XyScheme + SchemeHostHyphen + HostAnnoCall;
        public const String SchemeHostOutlook = XyScheme + SchemeHostHyphen + HostOutlook;

        /// <summary>
        /// LinkTokenLogin.loginType is a plain string, so nothing here limits it to these two
        /// values.
        /// </summary>
        public const String LoginTypeMeeting = "meeting";
        public const String LoginTypeLogin = "login";

        /// <summary>
        /// 拉起参数Key
        /// </summary>
        public const String KeyUserName = "username";
        /// <summary>
        /// These two keys have no matching property in LinkTokenLogin.
        /// </summary>
        public const String KeyUserPwd = "userpwd";

        public const String KeyNumber = "number";
        public const String KeyTopic = "topic";
        public const String KeyPwd = "pwd";
        public const String KeyDisplayName = "displayName";
        public const String KeyLoginType = "loginType";
        public const String KeyLoginPath = "loginPath";
        public const String KeyLoginToken = "loginToken";
        public const String KeyAccessServer = "accessServer";
        public const String KeyAutoAudioMute = "autoAudioMute";
        public const String KeyAutoVideoMute = "autoVideoMute";

        /// <summary>
        /// Only KeyWithMcuDetect among these two has a property in LinkTokenLogin, where it is a
        /// bool rather than a string.
        /// </summary>
        public const String KeyQuitWhenCallFinish = "quitWhenCallFinish";
        public const String KeyWithMcuDetect = "withMcuDetect";

        public const String KeyParam = "param";
    }

    /// <summary>
    /// Plain settable properties with no checks, so any combination of values, including nulls, can
    /// be stored.
    /// </summary>
    public class LinkTokenLogin
    {
        /// <summary>
        /// These names equal the KeyLoginToken, KeyLoginPath, KeyWithMcuDetect, KeyLoginType and
        /// KeyAccessServer values, so change both together.
        /// </summary>
        public string loginToken { get; set; }

        public string loginPath { get; set; }
        /// <summary>
        /// Stays false when not set.
        /// </summary>
        public bool withMcuDetect { get; set; }
        /// <summary>
        /// Unlike withMcuDetect, these strings are null until assigned.
        /// </summary>
        public string loginType { get; set; }
        public string accessServer { get; set; }
    }
}
