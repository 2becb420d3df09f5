#nullable enable
using System.Collections.Generic;

namespace TordeRia.Utilities.CommandLine;

/// <summary>
/// Describes the public members of instances that can analyze command-line arguments to
/// determines what exactly is expected in this commandline.
/// </summary>
public interface ICommandLineParameterValidator
{
    /// <summary>
    /// Gets the valid option separator characters according to this validator.
    /// </summary>
    /// <value>The current valid option separator characters.</value>
    IList<char> ValidSeparators { get; }
    /// <summary>
    /// Gets the valid option seperator characters according to this validator.
    /// </summary>
    /// <value>The current valid option equal sign characters.</value>
    IList<char> ValidEqualSigns { get; }
    /// <summary>
    /// Gets a value indicating if an equal sign is required or can not be used to
    /// specify a parameter argument.
    /// </summary>
    /// <value>True if an equal sign is required to use before the start of 
    /// a value argument, false otherwise</value>
    bool IsEqualSignRequired { get; }

    /// <summary>
    /// When implemented by a <see cref="ICommandLineParameterValidator"/>, 
    /// determine if the value of a parameter is equal or part of an
    /// optional or required parameter.
    /// </summary>
    bool IsNextArgumentValueOfParameter(string parameter);

    /// <summary>
    /// When implemented by a <see cref="ICommandLineParameterValidator"/>, 
    /// determine if an event occurs for the parameter occurrence specified
    /// without a argument that's actually a value.
    /// </summary>
    /// <param name="parameter">The parameter name (least andy extra characters in front).</param>
    /// <param name="startedWithSeparator">True if a separator token was used to
    /// preceede the use of the <paramref name="parameter"/>.</param>
    bool IsBooleanParameter(string parameter, bool startedWithSeparator);
}
