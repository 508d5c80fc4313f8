/*
 * Integration tests that run the app in memory through WebApplicationFactory and drive its HTTP
 * API and SignalR hub. The factory and its server are shared across the class. Each test instance
 * uses a fresh random email, so users created by different tests do not collide in the shared
 * database. Send posts JSON, asserts the status code and parses the body only for 200 responses.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.AspNetCore.SignalR.Client;
using Xunit;
using static System.Net.HttpStatusCode;
using static System.Net.Http.HttpMethod;

namespace ValteLor.Tests
{
    public class ApiTests(WebApplicationFactory<Program> factory) : IClassFixture<WebApplicationFactory<Program>>
    {
        /// <summary>
        /// Cookies are not handled, so the refresh-token cookie set at sign-in is never sent back;
        /// tests pass tokens in the body and in a bearer header instead.
        /// </summary>
        private readonly HttpClient _client = factory.CreateClient(new() { HandleCookies = false });
        /// <summary>
        /// xUnit builds a new class instance for each test, so each test gets its own email
        /// address.
        /// </summary>
        private readonly string _email = Guid.NewGuid() + "@test.org";

        private async Task<JsonNode> Send(HttpMethod method, string url, HttpStatusCode expected, object body = null)
        {
            var response = await _client.SendAsync(new(method, url) { Content = body == null ? null : JsonContent.Create(body) });
            Assert.Equal(expected, response.StatusCode);
            // Responses other than OK return null, so callers index into the result only when they
            // expect OK.
            return expected == OK ? await response.Content.ReadFromJsonAsync<JsonNode>() : null;
        }

        private async Task<long> CreateUser()
        {
            // Reads the new user's id from data.id in the creation response.
            return (long)(await Send(Post, "api/User", OK, new { email = _email, password = "pw" }))["data"]["id"];
        }

        [Fact]
        public async Task CreateUser_RefusesSameEmail()
        {
            await CreateUser();
            // Posting the same email again must give 422, even without a password.
            await Send(Post, "api/User", UnprocessableEntity, new { email = _email });
        }

        [Fact]
        public async Task ListAndGetUser()
        {
            var id = await CreateUser();
            Assert.Contains((await Send(Get, "api/User", OK))["data"].AsArray(), u => (long)u["id"] == id);
            var user = await Send(Get, $"api/User/{id}", OK);
            Assert.Equal(_email, (string)user["email"]);
            // An id that matches no row must give 404.
            await Send(Get, "api/User/-1", NotFound);
        }

        [Fact]
        public async Task UpdateUser()
        {
            var id = await CreateUser();
            await Send(Put, $"api/User/{id}", NoContent, new { email = "new" + _email });
            Assert.Equal("new" + _email, (string)(await Send(Get, $"api/User/{id}", OK))["email"]);
            // Updating an id that matches no row must also give 404.
            await Send(Put, "api/User/-1", NotFound, new { });
        }

        [Fact]
        public async Task DeleteUser_HidesItEverywhere()
        {
            var id = await CreateUser();
            // After deletion the user must vanish both from lookup by id and from sign-in, which
            // then returns 404.
            await Send(Delete, $"api/User/{id}", NoContent);
            await Send(Get, $"api/User/{id}", NotFound);
            await Send(Post, "api/token", NotFound, new { email = _email, password = "pw" });
        }

        [Fact]
        public async Task SignIn_RefreshAndListTokens()
        {
            await CreateUser();
            // A wrong password gives 404 rather than 401.
            await Send(Post, "api/token", NotFound, new { email = _email, password = "bad" });
            // Posted directly so the Set-Cookie header can be read, since Send discards headers.
            var response = await _client.PostAsJsonAsync("api/token", new { email = _email, password = "pw" });
            Assert.StartsWith("refreshToken=", response.Headers.GetValues("Set-Cookie").Single());
            var signIn = await response.Content.ReadFromJsonAsync<JsonNode>();
            var old = (string)signIn["refreshToken"];
            var token = (string)(await Send(Post, "api/token/refresh-token", OK, new { refreshToken = old }))["refreshToken"];
            // Reusing the rotated-out token must fail with 400, because its row was deleted on
            // first use.
            await Send(Post, "api/token/refresh-token", BadRequest, new { refreshToken = old });
            // A second user signs in so that a foreign token exists, and the list below must
            // exclude it.
            await Send(Post, "api/User", OK, new { email = "b" + _email, password = "pw" });
            await Send(Post, "api/token", OK, new { email = "b" + _email, password = "pw" });
            // Listing tokens without a bearer header must be refused.
            await Send(Get, "api/token", Unauthorized);
            _client.DefaultRequestHeaders.Authorization = new("Bearer", (string)signIn["jwtToken"]);
            // The first user's list must hold exactly one entry, the rotated token: the sign-in
            // token was deleted, and the second user's token belongs to another account.
            Assert.Equal(token, (string)Assert.Single((await Send(Get, "api/token", OK))["data"].AsArray())["token"]);
        }

        [Fact]
        public async Task SendMessage_ReachesHubClients()
        {
            var received = new TaskCompletionSource<string>();
            // Routes the hub client through the test server's handler, because the in-memory
            // server has no network listener.
            await using var hub = new HubConnectionBuilder().WithUrl(factory.Server.BaseAddress + "chatHub", o => o.HttpMessageHandlerFactory = _ => factory.Server.CreateHandler()).Build();
            // Completes the source when the server invokes SendMessageToUser with a string
            // argument.
            hub.On<string>("SendMessageToUser", received.SetResult);
            await hub.StartAsync();
            // The message from the query string must reach this connected client.
            Assert.Equal("success", (string)(await Send(Post, "api/SignalR/send-message?user=ann&message=hello", OK))["message"]);
            // Fails after 10 seconds instead of hanging when no push arrives.
            Assert.Equal("hello", await received.Task.WaitAsync(TimeSpan.FromSeconds(10)));
        }
    }
}
