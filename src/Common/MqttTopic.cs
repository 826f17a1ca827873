/*
 * Builds the subscription request an MQTTnet client sends for one channel: a fixed "Bienvenido"
 * topic plus one topic for each entity and write method. Each call creates a new options object
 * and filter list, so calls never share results.
 */
using MQTTnet;
using MQTTnet.Packets;
using MQTTnet.Protocol;
using System.Collections.Generic;

namespace Services.Common
{
    public class MqttTopic
    {
        /// <summary>
        /// The write-method suffixes for entity topics; adding one here adds thirteen more filters
        /// to every subscription.
        /// </summary>
        string[] methods = new string[] { "POST", "PUT", "DELETE" };

        public MqttTopic() { }
        /// <summary>
        /// Returns 40 filters: the welcome topic first, then 13 entity topics for each of the 3
        /// methods, in array order.
        /// </summary>
        public MqttClientSubscribeOptions getSubscribeOptions(string channel) {
            List<MqttTopicFilter> topics = new List<MqttTopicFilter>();
            MqttClientSubscribeOptions mqttSubscribeOptions = new MqttClientSubscribeOptions();

            topics.Add(new MqttTopicFilter { Topic = "Bienvenido" });
            foreach (var method in this.methods)
            {
                // Names are channel, entity and method joined by underscores, so channel "lab"
                // gives "lab_Status_POST"; only the Status filters set a QoS level here.
                topics.Add(new MqttTopicFilter { Topic = channel + "_Status_" + method, QualityOfServiceLevel = MqttQualityOfServiceLevel.AtMostOnce });
                topics.Add(new MqttTopicFilter { Topic = channel + "_Role_" + method });
                topics.Add(new MqttTopicFilter { Topic = channel + "_UserRole_" + method });
                topics.Add(new MqttTopicFilter { Topic = channel + "_User_" + method });
                topics.Add(new MqttTopicFilter { Topic = channel + "_UserSection_" + method });
                topics.Add(new MqttTopicFilter { Topic = channel + "_SectionHeader_" + method });
                topics.Add(new MqttTopicFilter { Topic = channel + "_SectionTopic_" + method });
                topics.Add(new MqttTopicFilter { Topic = channel + "_Subject_" + method });
                topics.Add(new MqttTopicFilter { Topic = channel + "_Topic_" + method });
                topics.Add(new MqttTopicFilter { Topic = channel + "_Course_" + method });
                topics.Add(new MqttTopicFilter { Topic = channel + "_Exercise_" + method });
                topics.Add(new MqttTopicFilter { Topic = channel + "_File_" + method });
                topics.Add(new MqttTopicFilter { Topic = channel + "_Log_" + method });
            }

            mqttSubscribeOptions.TopicFilters = topics;
            return mqttSubscribeOptions;
        }

    }
}
