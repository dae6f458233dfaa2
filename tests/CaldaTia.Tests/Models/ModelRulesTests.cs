/*
 * Checks the model layer's JSON converters, two language-code validators and the mapping from a
 * connection to a profile summary, each test building its own input. Converter tests deserialize
 * small JSON literals with Newtonsoft.Json, pass a converter in, and assert the concrete DTO types
 * that come out.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using StudentEngage.Models.Constants;
using StudentEngage.Models.Converters;
using StudentEngage.Models.Dtos.Posts;
using StudentEngage.Models.Dtos.Profile;
using StudentEngage.Models.Interfaces;
using Xunit;
using StudentEngage.Models;

namespace CaldaTia.Tests.Models
{
    public class ModelRulesTests
    {
        [Fact]
        public void ConnectionConverter_ReadsTheProfilesConnectionsAsConnectionDtos()
        {
            var json = "{\"ID\":5,\"ConnectionsSummary\":[{\"ID\":1,\"ConnectedProfileID\":7,\"DisplayName\":\"Ann\"}]}";

            var profile = JsonConvert.DeserializeObject<ApiProfileDTO>(json, new ApiConnectionConverter());

            // Assert.Single fails unless exactly one connection was read, and IsType demands the
            // exact runtime type ApiConnectionDTO.
            var connection = Assert.IsType<ApiConnectionDTO>(Assert.Single(profile.ConnectionsSummary));
            Assert.Equal(7, connection.ConnectedProfileID);
            // The profile's own ID still binds normally with the converter supplied.
            Assert.Equal(5, profile.ID);
        }

        [Fact]
        public void Converters_TakeTheExactEnumerableTypeOnly()
        {
            Assert.True(new ApiCommentConverter().CanConvert(typeof(IEnumerable<IApiComment>)));
            // CanConvert matches only the interface type IEnumerable, so List or array properties
            // with the same element type are not routed through these converters.
            Assert.False(new ApiCommentConverter().CanConvert(typeof(List<IApiComment>)));
            Assert.False(new ApiConnectionConverter().CanConvert(typeof(IApiConnection[])));
        }

        [Fact]
        public void CommentConverter_ReadsCommentsAsCommentDtos()
        {
            // Empty objects suffice: each array element becomes an ApiCommentDTO whatever its
            // content.
            var comments = JsonConvert.DeserializeObject<IEnumerable<IApiComment>>("[{},{}]", new ApiCommentConverter());

            Assert.All(comments, comment => Assert.IsType<ApiCommentDTO>(comment));
            Assert.Equal(2, comments.Count());
        }

        [Theory]
        [InlineData("mi-NZ", "mi-NZ")]
        [InlineData("CY-GB", "en-GB")]
        [InlineData(null, "en-GB")]
        public void ValidateLanguageCode_KeepsSupportedCodesAndFallsBackToEnglish(string code, string expected)
        {
            Assert.Equal(expected, DomainConstants.ValidateLanguageCode(code));
        }

        [Fact]
        public void DomainValidateLanguageCode_KnowsNoMaori()
        {
            // The domain-layer validator sends mi-NZ to the fallback yet keeps gu, so its
            // supported set differs from DomainConstants'.
            Assert.Equal("en-GB", ZalvoVik.Domain.Contracts.DConstants.ValidateLanguageCode("mi-NZ"));
            Assert.Equal("gu", ZalvoVik.Domain.Contracts.DConstants.ValidateLanguageCode("gu"));
        }

        [Fact]
        public void ConnectionToProfileSummary_TakesTheConnectedProfilesId()
        {
            var connection = new ApiConnectionDTO { ID = 3, ConnectedProfileID = 9, DisplayName = "Bo", Status = ConnectionStatus.Approved };

            var summary = connection.ToProfileSummary();

            // The summary takes ID 9 from ConnectedProfileID, not the connection's own ID of 3.
            Assert.Equal(9, summary.ID);
            Assert.Equal("Bo", summary.DisplayName);
            Assert.Equal(ConnectionStatus.Approved, summary.ConnectionStatus);
        }
    }
}
