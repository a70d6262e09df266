/*
 * Wraps each HTTP verb on the injected HttpClient and passes every response through ReadAsync to
 * build a Result. Payloads are sent as JSON, except form data. A success status yields the
 * deserialized body, and any other status yields the raw body as the error text.
 */
using System.Net.Http.Json;
using MelroTra.Models.Finance.Revolut;
using MelroTra.RevolutClient.Interfaces;

namespace MelroTra.RevolutClient;

/// <summary>
/// IRevolutClient over an HttpClient set with the API's base address and authorization.
/// </summary>
public class RevolutClient(HttpClient httpClient) : IRevolutClient
{
  public Task<Result<T>> GetAsync<T>(string url, CancellationToken cancellationToken = default) =>
    ReadAsync<T>(httpClient.GetAsync(url, cancellationToken));

  public Task<Result<T>> PostAsync<T>(string url, object payload, CancellationToken cancellationToken = default) =>
    ReadAsync<T>(httpClient.PostAsJsonAsync(url, payload, cancellationToken));

  public Task<Result<T>> PutAsync<T>(string url, object payload, CancellationToken cancellationToken = default) =>
    ReadAsync<T>(httpClient.PutAsJsonAsync(url, payload, cancellationToken));

  public Task<Result<T>> PatchAsync<T>(string url, object payload, CancellationToken cancellationToken = default) =>
    ReadAsync<T>(httpClient.PatchAsJsonAsync(url, payload, cancellationToken));

  public Task<Result<T>> DeleteAsync<T>(string url, CancellationToken cancellationToken = default) =>
    ReadAsync<T>(httpClient.DeleteAsync(url, cancellationToken));

  /// <summary>
  /// Sends the pairs as a URL-encoded form body instead of JSON.
  /// </summary>
  public Task<Result<T>> PostFormDataAsync<T>(string url, IEnumerable<KeyValuePair<string, string>> data,
    CancellationToken cancellationToken = default) =>
    ReadAsync<T>(httpClient.PostAsync(url, new FormUrlEncodedContent(data), cancellationToken));

  /// <summary>
  /// Disposes the injected HttpClient as well, so this instance owns it.
  /// </summary>
  public void Dispose() => httpClient.Dispose();

  private static async Task<Result<T>> ReadAsync<T>(Task<HttpResponseMessage> sending)
  {
    // Exceptions from sending are not caught here and reach the caller.
    using var response = await sending;
    var body = await response.Content.ReadAsStringAsync();
    // An empty body on success, such as a 204 response, gives default(T) and is not parsed as
    // JSON.
    return response.IsSuccessStatusCode
      ? new(true, body == "" ? default : await response.Content.ReadFromJsonAsync<T>(), null)
      : new(false, default, body);
  }
}
