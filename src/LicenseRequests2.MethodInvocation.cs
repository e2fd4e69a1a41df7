/*
 * Calls a licence operation named by Key and returns its answer as text, using one of two routes.
 * For a few operation names only, Invoke first tries a method found by reflection on the License
 * object itself. Any failure on that route is swallowed, and control falls through to the second
 * route. That route builds a SOAP client from License and Endpoint and finds the public methods
 * named Key, or Key plus a suffix. It fills their arguments from Parameters by name, by position
 * or by declared default, then tries each overload until one returns; MethodNameFilter and
 * ParameterMatcher hold the name to compare so their methods can serve as LINQ predicates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

internal static partial class LicenseRequests2
{
    internal sealed partial class LicenseClient : ConversionBase
    {
        internal sealed partial class InvocationContext
        {
            /// <summary>
            /// Returns the operation's text, or an empty string when the call gives nothing usable.
            /// It throws when cancelled, when no client can be built, when no method matches, or
            /// when every overload fails, in which case the last failure is rethrown.
            /// </summary>
            internal string Invoke()
            {
                // Cancellation is checked only here, before either route starts, so a call already
                // under way is not interrupted.
                if (CancelToken.IsCancellationRequested)
                {
                    CancelToken.ThrowIfCancellationRequested();
                }
                try
                {
                    // The direct call on License is attempted only when Key equals one of these
                    // three names, ignoring case; for any other Key, control goes straight to the
                    // SOAP client.
                    string[] licenseMethods = new string[] { StringTable.ouz(2029), StringTable.ouz(1931), StringTable.ouz(1969) };
                    // The predicate is cached in the Filter field, so it is created once per
                    // context and reused on later calls.
                    Func<string, bool> filter = Filter;
                    if (filter == null)
                    {
                        filter = Filter = new Func<string, bool>(MatchesMethodName);
                    }
                    if (licenseMethods.Any(filter))
                    {
                        // The method is looked up by one fixed name, ignoring case, on the runtime
                        // type of License, public or not. If it is absent, the try block ends
                        // without a result; if several overloads make GetMethod throw, the empty
                        // catch below gives the same fallback to the SOAP route.
                        MethodInfo method = License.GetType().GetMethod(StringTable.ouz(732), BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                        if (method != null)
                        {
                            ParameterInfo[] parameters = method.GetParameters();
                            object[] arguments = new object[parameters.Length];
                            for (int i = 0; i < parameters.Length; i++)
                            {
                                ParameterInfo parameter = parameters[i];
                                // Out and ref parameters get only a placeholder here; their values
                                // are read back after the call.
                                if (parameter.IsOut || parameter.ParameterType.IsByRef)
                                {
                                    object placeholder = null;
                                    if (parameter.ParameterType.IsValueType)
                                    {
                                        Type elementType = parameter.ParameterType.GetElementType() ?? typeof(object);
                                        placeholder = Activator.CreateInstance(elementType);
                                    }
                                    arguments[i] = placeholder;
                                }
                                else
                                {
                                    object value = null;
                                    // A parameter is matched against its own name plus, for some
                                    // parameter names, extra accepted keys, so a caller may supply
                                    // the value under any of them.
                                    List<string> aliases = new List<string> { parameter.Name };
                                    if (string.Equals(parameter.Name, StringTable.ouz(7537), StringComparison.OrdinalIgnoreCase))
                                    {
                                        aliases.Add(StringTable.ouz(7433));
                                    }
                                    if (string.Equals(parameter.Name, StringTable.ouz(7440), StringComparison.OrdinalIgnoreCase))
                                    {
                                        aliases.Add(StringTable.ouz(7586));
                                        aliases.Add(StringTable.ouz(7595));
                                    }
                                    if (string.Equals(parameter.Name, StringTable.ouz(7601), StringComparison.OrdinalIgnoreCase))
                                    {
                                        aliases.Add(StringTable.ouz(7601));
                                        aliases.Add(StringTable.ouz(7234));
                                    }
                                    if (string.Equals(parameter.Name, StringTable.ouz(7349), StringComparison.OrdinalIgnoreCase))
                                    {
                                        aliases.Add(StringTable.ouz(6981));
                                    }
                                    if (string.Equals(parameter.Name, StringTable.ouz(6994), StringComparison.OrdinalIgnoreCase))
                                    {
                                        aliases.Add(StringTable.ouz(7002));
                                    }
                                    if (string.Equals(parameter.Name, StringTable.ouz(7019), StringComparison.OrdinalIgnoreCase))
                                    {
                                        aliases.Add(StringTable.ouz(7019));
                                    }
                                    if (string.Equals(parameter.Name, StringTable.ouz(6917), StringComparison.OrdinalIgnoreCase))
                                    {
                                        aliases.Add(StringTable.ouz(6917));
                                    }
                                    if (string.Equals(parameter.Name, StringTable.ouz(4415), StringComparison.OrdinalIgnoreCase))
                                    {
                                        aliases.Add(StringTable.ouz(4415));
                                    }
                                    if (string.Equals(parameter.Name, StringTable.ouz(4560), StringComparison.OrdinalIgnoreCase))
                                    {
                                        aliases.Add(StringTable.ouz(4560));
                                    }
                                    if (string.Equals(parameter.Name, StringTable.ouz(4572), StringComparison.OrdinalIgnoreCase))
                                    {
                                        aliases.Add(StringTable.ouz(4572));
                                    }
                                    if (Parameters != null)
                                    {
                                        // The first Parameters entry whose key equals any alias,
                                        // ignoring case, wins and later matches are ignored, so
                                        // with two matching keys the enumeration order of
                                        // Parameters decides.
                                        foreach (KeyValuePair<string, object> pair in Parameters)
                                        {
                                            if (aliases.Contains(pair.Key, StringComparer.OrdinalIgnoreCase))
                                            {
                                                value = pair.Value;
                                                break;
                                            }
                                        }
                                    }
                                    // For this one parameter name, a value missing from Parameters
                                    // falls back to the context's Endpoint.
                                    if (value == null && string.Equals(parameter.Name, StringTable.ouz(7537), StringComparison.OrdinalIgnoreCase))
                                    {
                                        value = Endpoint;
                                    }
                                    // Without a value, the parameter takes its declared default if
                                    // it is optional, otherwise the zero value of its type: 0 for
                                    // an int, null for a string or any other reference type.
                                    if (value == null)
                                    {
                                        if (parameter.HasDefaultValue)
                                        {
                                            arguments[i] = parameter.DefaultValue;
                                        }
                                        else
                                        {
                                            arguments[i] = parameter.ParameterType.IsValueType ? Activator.CreateInstance(parameter.ParameterType) : null;
                                        }
                                    }
                                    else
                                    {
                                        // A supplied value is converted to the parameter's type;
                                        // if the conversion throws, the exception is swallowed and
                                        // control goes to the SOAP route.
                                        arguments[i] = ReflectedArgumentConverter.ConvertToParameterType(value, parameter.ParameterType);
                                    }
                                }
                            }
                            object result = method.Invoke(License, arguments);
                            // After the call, the first out or ref argument holding a string is
                            // returned in preference to the method's return value.
                            for (int i = 0; i < parameters.Length; i++)
                            {
                                ParameterInfo parameter = parameters[i];
                                if (parameter.IsOut || parameter.ParameterType.IsByRef)
                                {
                                    string outText = arguments[i] as string;
                                    if (outText != null)
                                    {
                                        return outText;
                                    }
                                }
                            }
                            // A null or non-string return value gives an empty string here; it
                            // does not fall through to the SOAP route.
                            return result as string ?? string.Empty;
                        }
                    }
                }
                catch
                {
                }
                // Reached when Key is not one of the direct names, when the method was not found,
                // or when anything on the direct route threw; those exceptions are discarded.
                LicenseServiceClient3 client = null;
                try
                {
                    // The endpoint factory also receives whether the SOAP extension is enabled for
                    // License. If that call throws MissingMethodException, the service factory is
                    // used instead, without that flag.
                    client = SoapEndpointClientFactory.CreateEndpointClient(License, Endpoint, SoapRequestHeaderReader.GetRequestHeader(License), SoapExtensionSettingReader.IsSoapExtensionEnabled(License));
                }
                catch (MissingMethodException)
                {
                    client = SoapServiceClientFactory.CreateServiceClient(License, Endpoint, SoapRequestHeaderReader.GetRequestHeader(License));
                }
                if (client == null)
                {
                    throw ExceptionFactory.CreateInvalidOperationException(StringTable.ouz(10661));
                }
                object target = client;
                Type targetType = target.GetType();
                // Names are tried in order, so the suffixed name is searched only when no public
                // instance method matches Key itself, ignoring case. Every overload of the first
                // name that matches becomes a candidate.
                string[] methodNames = new string[] { Key, Key + StringTable.ouz(10358) };
                List<MethodInfo> methods = new List<MethodInfo>();
                foreach (string methodName in methodNames)
                {
                    MethodNameFilter nameFilter = new MethodNameFilter();
                    nameFilter.TargetName = methodName;
                    methods.AddRange(targetType.GetMethods(BindingFlags.Instance | BindingFlags.Public).Where(nameFilter.Matches));
                    if (methods.Count > 0)
                    {
                        break;
                    }
                }
                if (methods.Count == 0)
                {
                    throw MissingMethodErrorFactory.CreateMissingMethodException(StringTable.ouz(16140) + Key + StringTable.ouz(16324) + Key + StringTable.ouz(16188));
                }
                Exception lastError = null;
                // Overloads are tried in the order reflection returns them. The first that runs
                // without throwing supplies the result; a failure only records the error and moves
                // on to the next.
                foreach (MethodInfo candidate in methods)
                {
                    try
                    {
                        ParameterInfo[] parameters = candidate.GetParameters();
                        object[] arguments = new object[parameters.Length];
                        for (int i = 0; i < parameters.Length; i++)
                        {
                            ParameterMatcher matcher = new ParameterMatcher();
                            matcher.Parameter = parameters[i];
                            object value = null;
                            if (Parameters != null && Parameters.Count > 0)
                            {
                                // FirstOrDefault yields a pair with a null key when nothing
                                // matches, which the IsNullOrEmpty test catches. An entry whose
                                // key is empty is treated the same as no match.
                                KeyValuePair<string, object> match = Parameters.FirstOrDefault(matcher.MatchesParameter);
                                if (!string.IsNullOrEmpty(match.Key))
                                {
                                    value = match.Value;
                                }
                            }
                            // A parameter with this name and no supplied value receives the static
                            // soapExtension setting of the web service utilities.
                            if (value == null && string.Equals(matcher.Parameter.Name, StringTable.ouz(16333), StringComparison.OrdinalIgnoreCase))
                            {
                                value = QlmLicenseLib.QlmWebServiceUtils.soapExtension;
                            }
                            // When Parameters has exactly as many entries as the method has
                            // parameters, an unmatched parameter takes the entry at the same
                            // position. For parameters (a, b) and entries ("x", 1), ("b", 2), a
                            // gets 1 by position and b gets 2 by name. With any other count, no
                            // positional matching happens.
                            if (value == null && Parameters != null && Parameters.Count == parameters.Length)
                            {
                                try
                                {
                                    value = Parameters.ElementAt(i).Value;
                                }
                                catch
                                {
                                    value = null;
                                }
                            }
                            // This is the same default rule as on the direct route: the declared
                            // default, else the type's zero value or null.
                            if (value == null)
                            {
                                if (matcher.Parameter.HasDefaultValue)
                                {
                                    arguments[i] = matcher.Parameter.DefaultValue;
                                }
                                else
                                {
                                    arguments[i] = matcher.Parameter.ParameterType.IsValueType ? Activator.CreateInstance(matcher.Parameter.ParameterType) : null;
                                }
                            }
                            else
                            {
                                arguments[i] = ReflectedArgumentConverter.ConvertToParameterType(value, matcher.Parameter.ParameterType);
                            }
                        }
                        object result = candidate.Invoke(target, arguments);
                        // A Task result is waited on synchronously, blocking this thread; a
                        // faulted task throws its own exception here, which is recorded like any
                        // other failure. A plain Task has no Result property, so result becomes
                        // null and the out parameters are checked next.
                        Task task = result as Task;
                        if (task != null)
                        {
                            task.GetAwaiter().GetResult();
                            PropertyInfo resultProperty = task.GetType().GetProperty(StringTable.ouz(16347));
                            if (resultProperty != null)
                            {
                                result = resultProperty.GetValue(task);
                            }
                            else
                            {
                                result = null;
                            }
                        }
                        // The answer is taken in this order: a string result as it is, then the
                        // first of two named properties found by reflection on the result object,
                        // then the object's ToString.
                        string text = result as string;
                        if (text != null)
                        {
                            return text;
                        }
                        if (result != null)
                        {
                            PropertyInfo property = result.GetType().GetProperty(StringTable.ouz(16352)) ?? result.GetType().GetProperty(StringTable.ouz(16360));
                            if (property != null)
                            {
                                // A null property value gives an empty string.
                                return property.GetValue(result)?.ToString() ?? string.Empty;
                            }
                            return result.ToString();
                        }
                        // Reached only when the result is null, as for a void method. The first
                        // out parameter, in parameter order, that either has the second property's
                        // name or is an out string supplies the answer.
                        for (int i = 0; i < parameters.Length; i++)
                        {
                            ParameterInfo parameter = parameters[i];
                            if (parameter.IsOut && string.Equals(parameter.Name, StringTable.ouz(16360), StringComparison.OrdinalIgnoreCase))
                            {
                                return arguments[i]?.ToString() ?? string.Empty;
                            }
                            if (parameter.IsOut && parameter.ParameterType == typeof(string).MakeByRefType())
                            {
                                return arguments[i]?.ToString() ?? string.Empty;
                            }
                        }
                        // A null result with no out string still counts as success and returns
                        // empty, without trying further overloads.
                        return string.Empty;
                    }
                    catch (TargetInvocationException exception)
                    {
                        // The exception thrown inside the invoked method is kept rather than the
                        // reflection wrapper, so the caller sees the SOAP client's own error.
                        lastError = exception.InnerException ?? exception;
                    }
                    catch (Exception exception)
                    {
                        lastError = exception;
                    }
                }
                // Only the last overload's failure is reported; errors from earlier overloads are
                // dropped.
                throw lastError ?? MissingMethodErrorFactory.CreateMissingMethodException(StringTable.ouz(15955) + Key + StringTable.ouz(16067));
            }

            /// <summary>
            /// This comparison serves as the cached Filter: it tests Key against a candidate name,
            /// ignoring case.
            /// </summary>
            internal bool MatchesMethodName(string name)
            {
                return string.Equals(name, Key, StringComparison.OrdinalIgnoreCase);
            }
        }

        /// <summary>
        /// Holds the target name so that Matches can be passed to Where as a predicate. TargetName
        /// must be set before Matches is used, and the comparison ignores case.
        /// </summary>
        internal sealed class MethodNameFilter
        {
            public string TargetName;

            public MethodNameFilter()
            {
            }

            internal bool Matches(MethodInfo method)
            {
                return string.Equals(method.Name, TargetName, StringComparison.OrdinalIgnoreCase);
            }
        }

        /// <summary>
        /// Parameter must be set before MatchesParameter is used. That method compares an entry's
        /// key with the parameter's name, ignoring case, so it can serve as the FirstOrDefault
        /// predicate.
        /// </summary>
        internal sealed class ParameterMatcher
        {
            public ParameterInfo Parameter;

            public ParameterMatcher()
            {
            }

            internal bool MatchesParameter(KeyValuePair<string, object> pair)
            {
                return string.Equals(pair.Key, Parameter.Name, StringComparison.OrdinalIgnoreCase);
            }
        }
    }
}
