/*
 * Checks the topic filters getSubscribeOptions builds for channel "c". There must be 40 of them:
 * "Bienvenido" first, which is the only filter that doesn't start with "c_", then entity and
 * method topics such as "c_User_POST".
 */
using Services.Common;
using System.Linq;
using Xunit;

namespace Services.Tests
{
    public class MqttTopicTests
    {
        [Fact]
        public void getSubscribeOptions_subscribes_to_welcome_and_every_entity_method_of_the_channel()
        {
            var topics = new MqttTopic().getSubscribeOptions("c").TopicFilters.Select(t => t.Topic).ToList();

            Assert.Equal(40, topics.Count);
            Assert.Contains("Bienvenido", topics);
            Assert.Contains("c_User_POST", topics);
            Assert.Contains("c_Log_DELETE", topics);
            Assert.All(topics.Skip(1), t => Assert.StartsWith("c_", t));
        }
    }
}
