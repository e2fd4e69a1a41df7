using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using QlmLicenseLib;

/// <summary>
/// The state machines the hand-built entry points of LicenseRequests2 start. Each has a single
/// await, like FormEncoder.LicenseCheckState: state -1 starts fresh, 0 resumes after the await and
/// -2 marks the end, with a result or an exception.
/// </summary>
internal static partial class LicenseRequests2
{
    /// <summary>
    /// The single-await machine most entry points share: Run starts the one call awaited, and
    /// MoveNext parks on it or ends with its result or exception.
    /// </summary>
    internal abstract class SingleAwaitStateMachine<TResult> : IAsyncStateMachine
    {
        public int State;
        public AsyncTaskMethodBuilder<TResult> Builder;
        private ConfiguredTaskAwaitable<TResult>.ConfiguredTaskAwaiter awaiter;

        /// <summary>
        /// Starts the call the machine awaits; an exception thrown here faults the task.
        /// </summary>
        protected abstract Task<TResult> Run();

        void IAsyncStateMachine.MoveNext()
        {
            TResult value;
            try
            {
                if (State != 0)
                {
                    awaiter = Run().ConfigureAwait(false).GetAwaiter();
                    if (!awaiter.IsCompleted)
                    {
                        State = 0;
                        SingleAwaitStateMachine<TResult> machine = this;
                        Builder.AwaitUnsafeOnCompleted(ref awaiter, ref machine);
                        return;
                    }
                }
                State = -1;
                value = awaiter.GetResult();
            }
            catch (Exception ex)
            {
                State = -2;
                Builder.SetException(ex);
                return;
            }
            State = -2;
            Builder.SetResult(value);
        }

        [System.Diagnostics.DebuggerHidden]
        void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine) {}
    }

    /// <summary>
    /// Posts ActivationCode to ProductId (FetchKeyAsync): ProductVersion is the content type and
    /// Options the request headers.
    /// </summary>
    internal sealed class ActivateStateMachine : SingleAwaitStateMachine<string>
    {
        public string ProductId;
        public string ProductVersion;
        public string ActivationCode;
        public IDictionary<string, string> Options;
        public QlmLicense License;
        public CancellationToken Cancellation;

        protected override Task<string> Run() => FetchKeyAsync(ProductId, ActivationCode, ProductVersion, Options, License, Cancellation);
    }

    /// <summary>
    /// Sends a request with no body to the address held in Key (FetchAsync).
    /// </summary>
    internal sealed class AsyncHeaderRequest : SingleAwaitStateMachine<string>
    {
        public string Key;
        public IDictionary<string, string> Headers;
        public QlmLicense License;
        public CancellationToken CancelToken;

        protected override Task<string> Run() => FetchAsync(Key, Headers, License, CancelToken);
    }

    /// <summary>
    /// Chooses the transport for one operation at the server address held in Product: a server
    /// that answers on its REST endpoints (CheckServerAsync) gets the form request named
    /// DefaultVersion, any other the SOAP request named RequestedVersion.
    /// </summary>
    internal sealed class AsyncLicenseRequest : IAsyncStateMachine
    {
        public int State;
        public AsyncTaskMethodBuilder<string> Builder;
        public QlmLicense License;
        public string Product;
        public string DefaultVersion;
        public string RequestedVersion;
        public IDictionary<string, object> Parameters;
        public CancellationToken CancelToken;
        private ConfiguredTaskAwaitable<bool>.ConfiguredTaskAwaiter checkAwaiter;
        private ConfiguredTaskAwaitable<string>.ConfiguredTaskAwaiter awaiter;

        void IAsyncStateMachine.MoveNext()
        {
            string value;
            try
            {
                if (State != 0 && State != 1)
                {
                    CancelToken.ThrowIfCancellationRequested();
                    checkAwaiter = CheckServerAsync(Product, License).ConfigureAwait(false).GetAwaiter();
                    if (!checkAwaiter.IsCompleted)
                    {
                        State = 0;
                        AsyncLicenseRequest machine = this;
                        Builder.AwaitUnsafeOnCompleted(ref checkAwaiter, ref machine);
                        return;
                    }
                }
                if (State != 1)
                {
                    ConversionBase transport = checkAwaiter.GetResult() ? new FormEncoder(License) : new LicenseClient(License);
                    string operation = transport is FormEncoder ? DefaultVersion : RequestedVersion;
                    awaiter = transport.GetLicenseAsync(License, Product, operation, Parameters, CancelToken).ConfigureAwait(false).GetAwaiter();
                    if (!awaiter.IsCompleted)
                    {
                        State = 1;
                        AsyncLicenseRequest machine = this;
                        Builder.AwaitUnsafeOnCompleted(ref awaiter, ref machine);
                        return;
                    }
                }
                State = -1;
                value = awaiter.GetResult();
            }
            catch (Exception ex)
            {
                State = -2;
                Builder.SetException(ex);
                return;
            }
            State = -2;
            Builder.SetResult(value);
        }

        [System.Diagnostics.DebuggerHidden]
        void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine) {}
    }

    /// <summary>
    /// One operation, named Product, at the server address held in Key, sent by the same rule as
    /// UpdateLicenseAsync with one name for both transports.
    /// </summary>
    internal sealed class AsyncKeyedRequest : SingleAwaitStateMachine<string>
    {
        public QlmLicense License;
        public string Key;
        public string Product;
        public IDictionary<string, object> Parameters;
        public CancellationToken CancelToken;

        protected override Task<string> Run() => UpdateLicenseAsync(License, Key, Product, Product, Parameters, CancelToken);
    }

    /// <summary>
    /// Checks the server at Address (CheckServerAsync).
    /// </summary>
    internal sealed class ServerCheckStateMachine : SingleAwaitStateMachine<bool>
    {
        public string Address;
        public QlmLicense License;

        protected override Task<bool> Run() => CheckServerAsync(Address, License);
    }

    internal sealed partial class LicenseClient : ConversionBase
    {
        /// <summary>
        /// What one reflected call needs (RequestAsync fills it, Invoke runs it): the operation
        /// name in Key, the server address in Endpoint and the named arguments in Parameters.
        /// </summary>
        internal sealed partial class InvocationContext
        {
            public CancellationToken CancelToken;
            public Func<string, bool> Filter;
            public QlmLicense License;
            public string Key;
            public IDictionary<string, object> Parameters;
            public string Endpoint;
        }

        /// <summary>
        /// Runs GetLicenseAsync with the license given to the constructor; a client built with the
        /// parameterless constructor faults the task, as GetLicense throws.
        /// </summary>
        internal sealed class InvokeAsyncStateMachine : SingleAwaitStateMachine<string>
        {
            public string ServiceNamespace;
            public string OperationName;
            public IDictionary<string, object> Arguments;
            public CancellationToken CancellationToken;
            public LicenseClient Owner;

            protected override Task<string> Run()
            {
                if (Owner.license is null)
                {
                    throw ExceptionFactory.CreateInvalidOperationException(StringTable.ouz(3183));
                }
                return Owner.GetLicenseAsync(Owner.license, ServiceNamespace, OperationName, Arguments, CancellationToken);
            }
        }
    }

    internal sealed partial class FormEncoder : ConversionBase
    {
        /// <summary>
        /// Hand-built entry point for the license given to the constructor; LicenseCheckState faults
        /// the task when there is none.
        /// </summary>
        public Task<string> GetLicenseAsync(string product, string version, IDictionary<string, object> values, CancellationToken cancellationToken)
        {
            LicenseCheckState stateMachine = new LicenseCheckState();
            stateMachine.Builder = AsyncTaskMethodBuilder<string>.Create();
            stateMachine.Serializer = this;
            stateMachine.Product = product;
            stateMachine.Version = version;
            stateMachine.Values = values;
            stateMachine.Token = cancellationToken;
            stateMachine.State = -1;
            stateMachine.Builder.Start(ref stateMachine);
            return stateMachine.Builder.Task;
        }
    }
}
