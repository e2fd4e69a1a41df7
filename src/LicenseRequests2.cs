/*
 * Starts each license request as a task by filling a state-machine object with the caller's
 * arguments and starting it through an AsyncTaskMethodBuilder. LicenseClient wraps a QlmLicense.
 * Its synchronous GetLicense needs a license from the constructor and blocks on an asynchronous
 * overload. FormatFields turns a license string and a field dictionary into one escaped text
 * payload, choosing each field's layout by the value's runtime type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using QlmLicenseLib;

internal static partial class LicenseRequests2 {

  [AsyncStateMachine(typeof(ActivateStateMachine))]
  [DebuggerStepThrough]
  private static Task<string> ActivateLicenseAsync(string productId, string productVersion, string activationCode, IDictionary<string, string> options, QlmLicense license, CancellationToken cancellationToken){
    ActivateStateMachine stateMachine=new ActivateStateMachine();
    stateMachine.Builder=AsyncTaskMethodBuilder<string>.Create();
    stateMachine.ProductId=productId;
    stateMachine.ProductVersion=productVersion;
    stateMachine.ActivationCode=activationCode;
    stateMachine.Options=options;
    stateMachine.License=license;
    stateMachine.Cancellation=cancellationToken;
    // State -1 marks the machine as not yet started. Start then runs it on the calling thread up
    // to its first incomplete await, so some work may happen before the Task is returned.
    stateMachine.State=-1;
    stateMachine.Builder.Start(ref stateMachine);
    return stateMachine.Builder.Task;
  }


  /// <summary>
  /// Follows the same setup as ActivateLicenseAsync, storing the key, headers, license and token on
  /// the machine before starting it.
  /// </summary>
  [AsyncStateMachine(typeof(AsyncHeaderRequest))]
  [DebuggerStepThrough]
  private static Task<string> DeactivateLicenseAsync(string key, IDictionary<string, string> headers, QlmLicense license, CancellationToken cancellationToken){
    AsyncHeaderRequest stateMachine=new AsyncHeaderRequest();
    stateMachine.Builder=AsyncTaskMethodBuilder<string>.Create();
    stateMachine.Key=key;
    stateMachine.Headers=headers;
    stateMachine.License=license;
    stateMachine.CancelToken=cancellationToken;
    stateMachine.State=-1;
    stateMachine.Builder.Start(ref stateMachine);
    return stateMachine.Builder.Task;
  }


  [AsyncStateMachine(typeof(AsyncLicenseRequest))]
  [DebuggerStepThrough]
  internal static Task<string> UpdateLicenseAsync(QlmLicense license, string product, string defaultVersion, string requestedVersion, IDictionary<string, object> parameters, CancellationToken cancellationToken){
    AsyncLicenseRequest stateMachine=new AsyncLicenseRequest();
    stateMachine.Builder=AsyncTaskMethodBuilder<string>.Create();
    stateMachine.License=license;
    stateMachine.Product=product;
    stateMachine.DefaultVersion=defaultVersion;
    stateMachine.RequestedVersion=requestedVersion;
    stateMachine.Parameters=parameters;
    stateMachine.CancelToken=cancellationToken;
    stateMachine.State=-1;
    stateMachine.Builder.Start(ref stateMachine);
    return stateMachine.Builder.Task;
  }


  [AsyncStateMachine(typeof(AsyncKeyedRequest))]
  [DebuggerStepThrough]
  internal static Task<string> TransferLicenseAsync(QlmLicense license, string key, string product, IDictionary<string, object> parameters, CancellationToken cancellationToken){
    AsyncKeyedRequest stateMachine=new AsyncKeyedRequest();
    stateMachine.Builder=AsyncTaskMethodBuilder<string>.Create();
    stateMachine.License=license;
    stateMachine.Key=key;
    stateMachine.Product=product;
    stateMachine.Parameters=parameters;
    stateMachine.CancelToken=cancellationToken;
    stateMachine.State=-1;
    stateMachine.Builder.Start(ref stateMachine);
    return stateMachine.Builder.Task;
  }


  /// <summary>
  /// Unlike the other entry points this takes no cancellation token and yields a bool rather than a
  /// string.
  /// </summary>
  [AsyncStateMachine(typeof(ServerCheckStateMachine))]
  [DebuggerStepThrough]
  private static Task<bool> IsLicenseValidAsync(string address, QlmLicense license){
    ServerCheckStateMachine stateMachine=new ServerCheckStateMachine();
    stateMachine.Builder=AsyncTaskMethodBuilder<bool>.Create();
    stateMachine.Address=address;
    stateMachine.License=license;
    stateMachine.State=-1;
    stateMachine.Builder.Start(ref stateMachine);
    return stateMachine.Builder.Task;
  }

  internal sealed partial class LicenseClient : ConversionBase  {private readonly QlmLicense license;public LicenseClient(){}

    /// <summary>
    /// The readonly license is set only here; an instance built with the parameterless constructor
    /// keeps it null, so the four-argument GetLicense throws.
    /// </summary>
    public LicenseClient(QlmLicense license){

      this.license=license;
    }

    /// <summary>
    /// Fails fast on a missing license before delegating to the overload that takes the license
    /// explicitly.
    /// </summary>
    public string GetLicense(string serviceNamespace, string operationName, IDictionary<string, object> arguments, int timeout){if(license is null){throw ExceptionFactory.CreateInvalidOperationException(StringTable.ouz(3183));}return GetLicense(license,serviceNamespace,operationName,arguments,timeout);}

    [AsyncStateMachine(typeof(InvokeAsyncStateMachine))]
    [DebuggerStepThrough]
    public Task<string> GetLicenseAsync(string serviceNamespace, string operationName, IDictionary<string, object> arguments, CancellationToken cancellationToken){
      InvokeAsyncStateMachine stateMachine=new InvokeAsyncStateMachine();
      stateMachine.Builder=AsyncTaskMethodBuilder<string>.Create();
      stateMachine.ServiceNamespace=serviceNamespace;
      stateMachine.OperationName=operationName;
      stateMachine.Arguments=arguments;
      stateMachine.CancellationToken=cancellationToken;
      // Owner lets the machine reach this instance and its stored license once it resumes after an
      // await.
      stateMachine.Owner=this;
      stateMachine.State=-1;
      stateMachine.Builder.Start(ref stateMachine);
      return stateMachine.Builder.Task;
    }

    /// <summary>
    /// Blocks the calling thread until the task finishes. GetResult rethrows a failure as its
    /// original exception rather than wrapping it in an AggregateException. No cancellation is
    /// possible because CancellationToken.None is passed.
    /// </summary>
    public string GetLicense(QlmLicense license, string rawKey, string userInfo, IDictionary<string, object> extraData, int timeout){return GetLicenseAsync(license,rawKey,userInfo,extraData,CancellationToken.None).GetAwaiter().GetResult();}


    /// <summary>
    /// The license appears twice, once before and once after the fields, each time with its own
    /// format. Fields are written in the dictionary's enumeration order, and a null dictionary
    /// yields just the fixed wrapper.
    /// </summary>
    private static string FormatFields(string license, IDictionary<string, object> fields){
      StringBuilder builder=new StringBuilder();
      builder.Append(StringTable.ouz(2845));
      builder.Append(StringTable.ouz(2903));
      builder.Append(StringTable.ouz(3241));
      builder.Append(StringTable.ouz(3010));
      builder.Append(StringTable.ouz(3267));
      builder.AppendFormat(StringTable.ouz(3325),NormalizeText(license));
      if(fields!=null){
        foreach(KeyValuePair<string, object> field in fields){
          // A null key becomes an empty string, so such a field is still written.
          string key=NormalizeText(field.Key??string.Empty);
          if(field.Value==null){builder.AppendFormat(StringTable.ouz(3066),key);continue;}
          if(field.Value is string text){builder.AppendFormat(StringTable.ouz(2946),key,NormalizeText(text));continue;}
          // Dates are formatted with the invariant culture, so the text does not change with the
          // machine's regional settings.
          if(field.Value is DateTime date){builder.AppendFormat(StringTable.ouz(2946),key,NormalizeText(date.ToString(StringTable.ouz(2963),CultureInfo.InvariantCulture)));continue;}
          // int[] is matched before the general IEnumerable branch, so it uses the single-value
          // format rather than the list format.
          if(field.Value is int[] numbers){builder.AppendFormat(StringTable.ouz(2946),key,NormalizeText(string.Join<int>(StringTable.ouz(2965),numbers)));continue;}
          if(field.Value is IEnumerable items && !(field.Value is string)){
            List<string> values=new List<string>();
            // Null items become empty strings, so a list holding 1, null and "a" joins as "1", an
            // empty entry and "a".
            foreach(object item in items){values.Add(item?.ToString()??string.Empty);}
            builder.AppendFormat(StringTable.ouz(2987),key,NormalizeText(string.Join(StringTable.ouz(2965),values)));
          }else{
            builder.AppendFormat(StringTable.ouz(2946),key,NormalizeText(field.Value.ToString()));
          }
        }
      }
      builder.AppendFormat(StringTable.ouz(3006),NormalizeText(license));
      builder.Append(StringTable.ouz(2636));
      return builder.ToString();
    }

    /// <summary>
    /// Null turns into an empty string before escaping, so NormalizeText never passes null on, and
    /// a null license or value text is written as empty.
    /// </summary>
    private static string NormalizeText(string text){string value=text??string.Empty;return RequestXmlTextEscaper.Escape(value);}
  }
}
