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
            Method.GetInstance().SetLaunchData(null);
            using (DataServer server = new DataServer())
            {
                server.Files["222771067942"] = Encoding.UTF8.GetBytes(Support.DataJson());
                ObserverConsumer.dataUrls[0] = DataServer.BaseUrl + "222771067942";
                WatcherReponseCandidate step = WatcherReponseCandidate.Create();
                Support.Call(step, "Load", new object[] { null });
                Assert.True(step.ShouldContinue());
                Assert.Equal("10.1.2.3", Method.GetInstance().GetLaunchData().PrintParameter[0].CountParameter[0].ValidateMethod);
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
            Assert.Equal(TestReponseAnnotation.T.ZIP, new ModelTagStruct { SetupMethod = "zip" }.GetMode());
            Assert.Equal(TestReponseAnnotation.T.DEFAULT, new ModelTagStruct { SetupMethod = "other" }.GetMode());
            Assert.Equal(TestReponseAnnotation.T.DEFAULT, new ModelTagStruct().GetMode());
        }
    }
}
