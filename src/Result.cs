namespace MelroTra.Models.Finance.Revolut;

/// <summary>
/// A call's outcome: the value on success, else the error text.
/// </summary>
public record Result<T>(bool IsSuccess, T Value, string Error);
