using System.Text;
using Launcher.Attributes;
using Launcher.Structs;
using Launcher.Annotations;
using SoldeRo.Candidates;
using SoldeRo.Common;
using SoldeRo.Consumers;
using Newtonsoft.Json;
using SoldeRo.Serialization;
using Xunit;

namespace SoldeRo.Tests
{
    public class StartTests
    {
        [Fact]
        public void FirstStepGetsTheLaunchDataFromTheServerAndGoesOn()
        {
            Method.smethod_0().InvokeParameter(null);
            using (DataServer server = new DataServer())
            {
                server.Files["222771067942"] = Encoding.UTF8.GetBytes(Support.DataJson());
                ObserverConsumer.list_0[0] = DataServer.BaseUrl + "222771067942";
                WatcherReponseCandidate step = WatcherReponseCandidate.smethod_0();
                Support.Call(step, "Load", new object[] { null });
                Assert.True(step.vmethod_1());
                Assert.Equal("10.1.2.3", Method.smethod_0().ViewParameter().PrintParameter[0].CountParameter[0].ValidateMethod);
            }
        }

        [Fact]
        public void LaunchDataIsInvalidWhenAWorldHasNoServerOrTheKeyIsMissing()
        {
            Assert.True(JsonConvert.DeserializeObject<HelperMethodDeSerializer>(Support.DataJson()).IsValid());
            Assert.False(JsonConvert.DeserializeObject<HelperMethodDeSerializer>(Support.DataJson().Replace(@"""5"":[{", @"""8"":[{")).IsValid());
            Assert.False(JsonConvert.DeserializeObject<HelperMethodDeSerializer>(Support.DataJson().Replace(@"""5"":""key""", @"""5"":""""")).IsValid());
        }

        [Fact]
        public void FileModeIsReadWithoutCaseAndAnUnknownModeIsDefault()
        {
            Assert.Equal(TestReponseAnnotation.T.ZIP, new ModelTagStruct { SetupMethod = "zip" }.method_3());
            Assert.Equal(TestReponseAnnotation.T.DEFAULT, new ModelTagStruct { SetupMethod = "other" }.method_3());
            Assert.Equal(TestReponseAnnotation.T.DEFAULT, new ModelTagStruct().method_3());
        }
    }
}
