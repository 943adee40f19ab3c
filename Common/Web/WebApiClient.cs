/*
 * Sends JSON requests to paths under a base URL and turns JSON replies into typed results. The
 * four verb methods all go through SendAsync. One HttpClient and one set of web-style serializer
 * options are shared by every instance.
 */
using System.Net.Http.Json;
using System.Text.Json;

namespace SOLRELIO.SOLRELIOFac.Mobile.Common.Web;

/// <summary>
/// JSON over HTTP, relative to the base URL. A failed status throws with the server's message.
/// </summary>
public class WebApiClient(string baseUrl)
{
    static readonly HttpClient Http = new();
    static readonly JsonSerializerOptions Options = new(JsonSerializerDefaults.Web);

    public Task<T> GetAsync<T>(string relativePath) => SendAsync<T>(HttpMethod.Get, relativePath, null);

    public Task<T> DeleteAsync<T>(string relativePath) => SendAsync<T>(HttpMethod.Delete, relativePath, null);

    public Task<T> PatchAsync<T>(string relativePath, object body) => SendAsync<T>(HttpMethod.Patch, relativePath, body);

    public Task<T> PostAsync<T>(string relativePath, object body) => SendAsync<T>(HttpMethod.Post, relativePath, body);

    async Task<T> SendAsync<T>(HttpMethod method, string relativePath, object? body)
    {
        using var request = new HttpRequestMessage(method, new Uri(new Uri(baseUrl.TrimEnd('/') + "/"), relativePath));
        if (body != null)
        {
            // The runtime type is used so that anonymous bodies serialise all their properties.
            request.Content = JsonContent.Create(body, body.GetType(), options: Options);
        }

        using var response = await Http.SendAsync(request);
        // The body is read before the status check so that an error reply can become the exception
        // message.
        var text = await response.Content.ReadAsStringAsync();
        if (!response.IsSuccessStatusCode)
        {
            // An empty error body falls back to the status code and reason phrase, for example
            // '404 Not Found'.
            throw new HttpRequestException(string.IsNullOrWhiteSpace(text) ? $"{(int)response.StatusCode} {response.ReasonPhrase}" : text,
                null, response.StatusCode);
        }

        // An empty success body makes the deserializer throw a JsonException.
        return JsonSerializer.Deserialize<T>(text, Options)!;
    }
}
