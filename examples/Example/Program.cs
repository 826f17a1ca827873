/*
 * Builds a fresh SQLite database, adds a subject, two courses and a user through the repositories,
 * then signs a token for that user and lists the courses, printing each answer as JSON. It then
 * starts an MQTT broker on loopback and connects a client to it. The client subscribes through
 * MqttTopic for the channel "canal" and publishes two messages. The program waits up to ten
 * seconds for a first delivery, then disconnects and stops the broker.
 */
using Microsoft.EntityFrameworkCore;
using Models;
using Models.Models;
using MQTTnet;
using MQTTnet.Server;
using Services.Common;
using Services.Repositories;
using System;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Threading.Tasks;

// Arguments: [SQLite file, default example.db in the current folder] [MQTT port, default a free one]
var json = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
void print(string job, object answer) => Console.WriteLine(job + ": " + JsonSerializer.Serialize(answer, json));

var db = new AppDBContext(new DbContextOptionsBuilder<AppDBContext>()
    .UseSqlite("Data Source=" + (args.Length > 0 ? args[0] : "example.db")).Options);
// Dropping and recreating the database gives every run empty tables, so ids start at 1; the
// courses' SubjectId = 1 relies on this.
db.Database.EnsureDeleted();
db.Database.EnsureCreated();

var courses = new CourseRepo(db);
print("SubjectRepo.create", await new SubjectRepo(db).create(new Subject { Name = "Matemática" }));
print("CourseRepo.create", await courses.create(new Course { Name = "Álgebra", Description = "Primer curso", SubjectId = 1 }));
print("CourseRepo.create", await courses.create(new Course { Name = "Geometría", Description = "Segundo curso", SubjectId = 1 }));
print("UserRepo.createUser", await new UserRepo(db).createUser(new User { Username = "ana", Password = "secreto", FirstName = "Ana" }));
// The key is 32 random bytes in Base64, 44 ASCII characters, so it exceeds the 16 UTF-8 bytes the
// signing key needs. A new key is made on each run, so a token from one run can't be verified in
// another.
var auth = new AuthRepo(db, Convert.ToBase64String(RandomNumberGenerator.GetBytes(32)));
// getToken compares the hash of "secreto" with the stored password, so this is expected to answer
// a token.
print("AuthRepo.getToken", await auth.getToken("ana", "secreto"));
print("CourseRepo.getAllCourse", await courses.getAllCourse());

int port;
if (args.Length > 1)
    port = int.Parse(args[1]);
else
{
    // Binding to port 0 makes the OS pick a free port, which is read and released so the broker
    // can bind it.
    var listener = new TcpListener(IPAddress.Loopback, 0);
    listener.Start();
    port = ((IPEndPoint)listener.LocalEndpoint).Port;
    listener.Stop();
}
var server = new MqttServerFactory().CreateMqttServer(new MqttServerOptionsBuilder()
    .WithDefaultEndpoint().WithDefaultEndpointBoundIPAddress(IPAddress.Loopback).WithDefaultEndpointPort(port).Build());
await server.StartAsync();

var client = new MqttClientFactory().CreateMqttClient();
// Completed by the handler on the first message; TrySetResult keeps later messages from throwing
// on an already completed task.
var arrived = new TaskCompletionSource();
client.ApplicationMessageReceivedAsync += e =>
{
    Console.WriteLine("Received on " + e.ApplicationMessage.Topic + ": " + e.ApplicationMessage.ConvertPayloadToString());
    arrived.TrySetResult();
    return Task.CompletedTask;
};
await client.ConnectAsync(new MqttClientOptionsBuilder().WithTcpServer(IPAddress.Loopback.ToString(), port).Build());
// The subscription must come before publishing, because messages are not retained and anything
// sent earlier would not reach this client.
await client.SubscribeAsync(new MqttTopic().getSubscribeOptions("canal"));
await client.PublishStringAsync("canal_Course_POST", "curso creado");
// Uses the entity name "Otro"; only topics in the subscription reach the handler and print.
await client.PublishStringAsync("canal_Otro_POST", "fuera de la lista");
// WaitAsync throws a TimeoutException if no message arrives within ten seconds.
await arrived.Task.WaitAsync(TimeSpan.FromSeconds(10));
// The short pause gives any further delivery time to print before the client disconnects.
await Task.Delay(500);
await client.DisconnectAsync();
await server.StopAsync();
