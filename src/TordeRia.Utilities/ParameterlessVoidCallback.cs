namespace TordeRia.Utilities;

/// <summary>
/// Callback without parameters and without a return value.
/// </summary>
public delegate void ParameterlessVoidCallback();
