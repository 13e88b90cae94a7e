/*
 * Checks that JsonUtil.ToObject fills the reply models from JSON. The cases cover numbers sent as
 * strings, keys left out, and LinkTokenLogin fields keyed by the LinkStart constants.
 */
using NemoFramework.Module.RestAPI;
using NemoFramework.Service.RestAPI;
using NemoFramework.Utils.Json;
using Xunit;

namespace NemoFramework.Tests
{
    public class ReplyModelTests
    {
        [Fact]
        public void CameraVersionResponse_FillsVersionsAsInts()
        {
            // latestVersion arrives as the string "320", but minSupportVersion and versionCode are
            // plain numbers.
            var reply = JsonUtil.ToObject<CameraVersionResponse>(
                "{\"platform\":\"cam\",\"latestVersion\":\"320\",\"minSupportVersion\":300,\"versionName\":\"3.2.0\",\"versionCode\":320,\"md5\":\"ab12\"}");

            Assert.Equal("cam", reply.platform);
            // Expecting the int 320 shows that a numeric string becomes an int field.
            Assert.Equal(320, reply.latestVersion);
            // 300 < 320, compared as numbers.
            Assert.True(reply.minSupportVersion < reply.versionCode);
            Assert.Equal("3.2.0", reply.versionName);
            Assert.Equal("ab12", reply.md5);
        }

        [Fact]
        public void CurCameraVersionInfo_FillsDeviceModel()
        {
            var info = JsonUtil.ToObject<CurCameraVersionInfo>("{\"devname\":\"cam1\",\"device_model\":\"ME40\"}");

            Assert.Equal("cam1", info.devname);
            Assert.Equal("ME40", info.device_model);
        }

        [Fact]
        public void IMStstusInfo_StaysNullForOmittedKeys()
        {
            // An empty object leaves both string fields null.
            var info = JsonUtil.ToObject<IMStstusInfo>("{}");
            Assert.Null(info.imStatus);
            Assert.Null(info.meetingId);

            info = JsonUtil.ToObject<IMStstusInfo>("{\"imStatus\":\"online\",\"meetingId\":\"910\"}");
            Assert.Equal("online", info.imStatus);
            Assert.Equal("910", info.meetingId);
        }

        [Fact]
        public void UploadUpgradeFile_FillsFinsh()
        {
            // finsh stays the string "true" and is not turned into a bool.
            Assert.Equal("true", JsonUtil.ToObject<UploadUpgradeFile>("{\"finsh\":\"true\"}").finsh);
        }

        [Fact]
        public void LinkTokenLogin_FillsFromKeysOfTheLaunchLink()
        {
            // The JSON is built from the LinkStart key constants, so the test follows whatever
            // names they hold.
            string param = "{\"" + LinkStart.KeyLoginToken + "\":\"tok\",\"" + LinkStart.KeyLoginPath + "\":\"/login\",\""
                + LinkStart.KeyLoginType + "\":\"" + LinkStart.LoginTypeMeeting + "\",\"" + LinkStart.KeyAccessServer + "\":\"srv\"}";

            var login = JsonUtil.ToObject<LinkTokenLogin>(param);

            Assert.Equal("tok", login.loginToken);
            Assert.Equal("/login", login.loginPath);
            Assert.Equal(LinkStart.LoginTypeMeeting, login.loginType);
            Assert.Equal("srv", login.accessServer);
            // A missing key leaves the bool false, and an explicit true sets it.
            Assert.False(login.withMcuDetect);
            Assert.True(JsonUtil.ToObject<LinkTokenLogin>("{\"" + LinkStart.KeyWithMcuDetect + "\":true}").withMcuDetect);
        }
    }
}
