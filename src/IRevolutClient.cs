/*
 * Declares an asynchronous client contract whose methods are named for HTTP verbs, plus a
 * form-data post; each takes a URL and an optional cancellation token and returns a Task of
 * Result<T>, with T chosen by the caller.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MelroTra.Models.Finance.Revolut;

namespace MelroTra.RevolutClient.Interfaces;

/// <summary>
/// Extends IDisposable, so whoever creates an instance owns it and must dispose it.
/// </summary>
public interface IRevolutClient : IDisposable
{
  Task<Result<T>> GetAsync<T>(
    string url,
    CancellationToken cancellationToken = default
  );

  /// <summary>
  /// The payload is typed as object, so any value compiles here.
  /// </summary>
  Task<Result<T>> PostAsync<T>(
      string url,
      object payload,
      CancellationToken cancellationToken = default
  );

  Task<Result<T>> PutAsync<T>(
      string url,
      object payload,
      CancellationToken cancellationToken = default
  );

  Task<Result<T>> PatchAsync<T>(
      string url,
      object payload,
      CancellationToken cancellationToken = default
  );

  Task<Result<T>> DeleteAsync<T>(
      string url,
      CancellationToken cancellationToken = default
  );

  /// <summary>
  /// Takes string key/value pairs instead of an object payload, and the signature does not stop
  /// duplicate keys.
  /// </summary>
  Task<Result<T>> PostFormDataAsync<T>(
string url,
IEnumerable<KeyValuePair<string, string>> data,
CancellationToken cancellationToken = default
);
}
