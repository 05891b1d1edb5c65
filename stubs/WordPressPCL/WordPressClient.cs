// Stand-in for the WordPressPCL client library, which NuGet does not serve here: only the JWT
// sign-in that the app calls, posted for real to the site that the HttpClient's BaseAddress names.
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace WordPressPCL
{
    public class WordPressClient
    {
        public WordPressClient(HttpClient httpClient, string defaultPath)
        {
            Auth = new Auth(httpClient);
        }

        public Auth Auth { get; }
    }

    public class Auth
    {
        readonly HttpClient httpClient;

        internal Auth(HttpClient httpClient)
        {
            this.httpClient = httpClient;
        }

        /// <summary>
        /// Asks the site's JWT plugin for a token; throws when the site refuses or can't be reached.
        /// </summary>
        public async Task RequestJWTokenAsync(string username, string password)
        {
            var form = new FormUrlEncodedContent(new Dictionary<string, string>
            {
                ["username"] = username,
                ["password"] = password
            });
            using (var response = await httpClient.PostAsync("jwt-auth/v1/token", form).ConfigureAwait(false))
            {
                response.EnsureSuccessStatusCode();
            }
        }
    }
}
