using MQTTnet.Client.Options;
using MQTTnet.Client.Subscribing;
using MQTTnet.Protocol;
using System.Collections.Generic;

namespace Services.Common
{
    public class MqttTopic
    {
        string[] methods = new string[] { "POST", "PUT", "DELETE" };

        public MqttTopic() { }
        public MqttClientSubscribeOptions getSubscribeOptions(string channel) {
            List<MQTTnet.TopicFilter> topics = new List<MQTTnet.TopicFilter>();
            MqttClientSubscribeOptions mqttSubscribeOptions = new MqttClientSubscribeOptions();

            topics.Add(new MQTTnet.TopicFilter { Topic = "Bienvenido" });
            foreach (var method in this.methods)
            {
                topics.Add(new MQTTnet.TopicFilter { Topic = channel + "_Status_" + method, QualityOfServiceLevel = MqttQualityOfServiceLevel.AtMostOnce });
                topics.Add(new MQTTnet.TopicFilter { Topic = channel + "_Role_" + method });
                topics.Add(new MQTTnet.TopicFilter { Topic = channel + "_UserRole_" + method });
                topics.Add(new MQTTnet.TopicFilter { Topic = channel + "_User_" + method });
                topics.Add(new MQTTnet.TopicFilter { Topic = channel + "_UserSection_" + method });
                topics.Add(new MQTTnet.TopicFilter { Topic = channel + "_SectionHeader_" + method });
                topics.Add(new MQTTnet.TopicFilter { Topic = channel + "_SectionTopic_" + method });
                topics.Add(new MQTTnet.TopicFilter { Topic = channel + "_Subject_" + method });
                topics.Add(new MQTTnet.TopicFilter { Topic = channel + "_Topic_" + method });
                topics.Add(new MQTTnet.TopicFilter { Topic = channel + "_Course_" + method });
                topics.Add(new MQTTnet.TopicFilter { Topic = channel + "_Exercise_" + method });
                topics.Add(new MQTTnet.TopicFilter { Topic = channel + "_File_" + method });
                topics.Add(new MQTTnet.TopicFilter { Topic = channel + "_Log_" + method });
            }

            mqttSubscribeOptions.TopicFilters = topics;
            return mqttSubscribeOptions;
        }

    }
}
