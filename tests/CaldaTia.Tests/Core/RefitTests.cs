/*
 * Checks that calls on TorrarelApiProvider's TorrarelApi reach HTTP with the expected verb, path,
 * query, content type and body, with no network involved. A recording handler sits under every
 * HttpClient the factory hands out. It logs each request and answers 200 with a preset reply,
 * which the client turns into the call's return value. Each test builds the provider over that
 * factory, sets the reply, makes one call and inspects the single logged request.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using CaldaTia.Core.Network;
using Newtonsoft.Json.Linq;
using Refit;
using StudentEngage.Models.Dtos.Groups;
using Xunit;

namespace CaldaTia.Tests.Core
{
    /// <summary>
    /// The calls of TorrarelApi go out through the checked-in Refit classes (002 src/Refit/Implementation)
    /// with the verb, route and body of ITorrarelApi.
    /// </summary>
    public class RefitTests
    {
        /// <summary>
        /// Logs each request in the order sent and answers every one with 200 OK and the current
        /// Reply text, so a test can assert both what went out and how the reply was read.
        /// </summary>
        private sealed class RecordingHandler : HttpMessageHandler
        {
            public readonly List<(HttpMethod Method, string PathAndQuery, string ContentType, string Body)> Requests = new();
            public string Reply = "{}";

            protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                // A request with no content is logged with a null body and a null media type, as
                // the invitation test expects.
                var body = request.Content == null ? null : await request.Content.ReadAsStringAsync(cancellationToken);
                Requests.Add((request.Method, request.RequestUri.PathAndQuery, request.Content?.Headers.ContentType?.MediaType, body));
                return new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(Reply) };
            }
        }

        private sealed class RecordingClientFactory : IHttpClientFactory
        {
            /// <summary>
            /// One handler is shared by every client this factory creates, so requests from any of
            /// them land in the same list.
            /// </summary>
            public readonly RecordingHandler Handler = new();
            public HttpClient GetHttpClient(string baseAddress) => new HttpClient(Handler) { BaseAddress = new Uri(baseAddress) };
        }

        [Fact]
        public async Task CreateNewGroup_GoesOutAsAJsonPostToApiGroups()
        {
            var factory = new RecordingClientFactory();
            // The handler answers every request, so nothing listens on this base address; only the
            // paths built on it show in the log.
            var provider = new TorrarelApiProvider(factory, "http://127.0.0.1:5080/");
            // Reply is read at send time, so setting it after the provider is built still governs
            // the call below; its ID 31 is checked against the returned group.
            factory.Handler.Reply = "{\"ID\":31,\"GroupName\":\"Chess\"}";

            var group = await provider.TorrarelApi.CreateNewGroup(new ApiCreateGroupDTO { GroupName = "Chess", MemberIDs = new[] { 4, 5 }, Private = true });

            var request = Assert.Single(factory.Handler.Requests);
            Assert.Equal(HttpMethod.Post, request.Method);
            Assert.Equal("/api/groups", request.PathAndQuery);
            Assert.Equal("application/json", request.ContentType);
            var body = JObject.Parse(request.Body);
            Assert.Equal("Chess", (string)body["GroupName"]);
            Assert.Equal(new[] { 4, 5 }, body["MemberIDs"].ToObject<int[]>());
            Assert.True((bool)body["Private"]);
            Assert.Equal(31, group.ID);
        }

        [Fact]
        public async Task InviteUserToGroup_SendsTheGroupInThePathAndTheProfileInTheQuery()
        {
            var factory = new RecordingClientFactory();
            var provider = new TorrarelApiProvider(factory, "http://127.0.0.1:5080/");
            factory.Handler.Reply = "true";

            Assert.True(await provider.TorrarelApi.InviteUserToGroupTaskAsync(12, 42));

            var request = Assert.Single(factory.Handler.Requests);
            Assert.Equal(HttpMethod.Post, request.Method);
            Assert.Equal("/api/groups/12/invitations?profileId=42", request.PathAndQuery);
            // Both ids travel in the URL, so this POST carries no content at all.
            Assert.Null(request.Body);
        }
    }
}
