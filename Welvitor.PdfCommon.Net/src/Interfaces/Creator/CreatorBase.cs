/*
 * Drives one native PDF creation run and turns native progress reports into a managed event.
 * Create points the engine at the printer, lets a subclass build the engine handle, attaches the
 * progress callback, pushes options, prints and reads back the creation result. Each run may also
 * switch native logging to this instance's log file under the current user's registry and put the
 * old value back on every exit path. Failures are mapped to a CreationResult and kept in
 * LastErrorDescription, and the Handle is shared by the option setters and disposal, so options
 * only reach an engine that Create has built.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Security.Permissions;
using System.Threading;
using Microsoft.Win32;
using Welvitor.PdfCommon.Net.Api;
using Welvitor.PdfCommon.Net.Api.Creator;
using Welvitor.PdfCommon.Net.Constants;
using Welvitor.PdfCommon.Net.Enums;
using Welvitor.PdfCommon.Net.Enums.Creator;

namespace Welvitor.PdfCommon.Net.Interfaces.Creator
{
    public abstract class CreatorBase : CommonSettings, ICreator
    {
        private readonly ModuleIdentification _identification;
        /// <summary>
        /// Built once in the constructor, so every Create attaches this same delegate instance to
        /// the handle.
        /// </summary>
        private readonly Progress _progress;
        private readonly string _printerName = string.Empty;
        private string _lastErrorDescription = string.Empty;
        /// <summary>
        /// Holds the outcome of the latest Create. It starts as Fail until a run sets it.
        /// </summary>
        private CreationResult _result = CreationResult.Fail;
        private string _logFilePath = string.Empty;
        private string _kissmetricParam = string.Empty;
        private EventHandler<ProgressEventArgs> _progressChanged;

        protected CreatorBase(string printerName, ModuleIdentification identification)
            : this(printerName, identification, string.Empty)
        {
        }

        protected CreatorBase(string printerName, ModuleIdentification identification, string logFilePath)
        {
            Handle = new CreatorHandle();
            _logFilePath = logFilePath;
            _printerName = printerName;
            _identification = identification;
            _progress += OnProgress;
        }

        /// <summary>
        /// Adds and removes handlers without a lock. If another thread changed the field between
        /// the read and the CompareExchange, the exchange returns that newer value and the loop
        /// retries on it, so no concurrent subscription is lost.
        /// </summary>
        public event EventHandler<ProgressEventArgs> ProgressChanged
        {
            add
            {
                var eventHandler = _progressChanged;
                while (true)
                {
                    var comparand = eventHandler;
                    var combined = (EventHandler<ProgressEventArgs>)Delegate.Combine(comparand, value);
                    eventHandler = Interlocked.CompareExchange(ref _progressChanged, combined, comparand);
                    if (eventHandler != comparand)
                        continue;
                    break;
                }
            }
            remove
            {
                var eventHandler = _progressChanged;
                while (true)
                {
                    var comparand = eventHandler;
                    var remaining = (EventHandler<ProgressEventArgs>)Delegate.Remove(comparand, value);
                    eventHandler = Interlocked.CompareExchange(ref _progressChanged, remaining, comparand);
                    if (eventHandler != comparand)
                        continue;
                    break;
                }
            }
        }

        protected CreatorHandle Handle
        {
            get;
            set;
        }

        public ModuleIdentification Identification
        {
            get { return _identification; }
        }

        public string KissmetricParam
        {
            get { return _kissmetricParam; }
            set { _kissmetricParam = value; }
        }

        public string LastErrorDescription
        {
            get { return _lastErrorDescription; }
        }

        public string PrinterName
        {
            get { return _printerName; }
        }

        /// <summary>
        /// The steps run in a fixed order: SetOption needs the handle that CreateEngine fills, so
        /// options can only be pushed after the engine exists. A failure in SetTargetPrinter,
        /// CreateEngine or AttachCallback returns at once through CheckError. Every return path
        /// restores the logging setting first.
        /// </summary>
        public CreationResult Create(string fileName)
        {
            var previousLogPath = EnableNativeLogging(_logFilePath);
            var engineState = CreatorAccessors.SetTargetPrinter(Identification, _printerName);
            if (engineState != EngineState.Success)
            {
                _result = CheckError(engineState, "SetTargetPrinter");
                RestoreNativeLogging(previousLogPath);
                return _result;
            }

            // A property cannot be passed by ref, so the handle goes through a local and is
            // written back after the call.
            var handle = Handle;
            engineState = CreateEngine(fileName, ref handle);
            Handle = handle;
            if (engineState != EngineState.Success)
            {
                _result = CheckError(engineState, "CreateEngine");
                RestoreNativeLogging(previousLogPath);
                return _result;
            }

            engineState = Handle.AttachCallback(_progress);
            if (engineState != EngineState.Success)
            {
                _result = CheckError(engineState, "AttachCallback");
                RestoreNativeLogging(previousLogPath);
                return _result;
            }

            ProvideOptionsToEngine();
            engineState = CreatorAccessors.Print(Identification, Handle);
            var resultCode = 0;
            // Only the state of GetCreationResult decides between error mapping and reading
            // resultCode.
            engineState = CreatorAccessors.GetCreationResult(Identification, Handle, ref resultCode);
            if (engineState != EngineState.Success)
            {
                _result = CheckError(engineState, "GetCreationResult");
            }
            else
            {
                // Throws if resultCode is not a declared NativeCreationResult value, so an unknown
                // native code becomes an exception, not a result.
                var nativeCreationResult = Validator.CheckEnumValue((NativeCreationResult)resultCode, Identification);
                _result = NativeEnumExtensions.NativeToManaged(nativeCreationResult);
                // Runs only when the result code was read and validated. LastErrorDescription is
                // not cleared here, so it can still describe an earlier failed run.
                RaiseKissEventCreationSuccess();
            }

            RestoreNativeLogging(previousLogPath);
            return _result;
        }

        /// <summary>
        /// Follows the same sequence as Create(string). Here CreateEngine receives no handle, so
        /// the calls that follow use whatever Handle holds after the override returns, which is the
        /// constructor's handle unless the override replaces it.
        /// </summary>
        public CreationResult Create(object document)
        {
            var previousLogPath = EnableNativeLogging(_logFilePath);
            var engineState = CreatorAccessors.SetTargetPrinter(Identification, _printerName);
            if (engineState != EngineState.Success)
            {
                _result = CheckError(engineState, "SetTargetPrinter");
                RestoreNativeLogging(previousLogPath);
                return _result;
            }

            engineState = CreateEngine(document);
            if (engineState != EngineState.Success)
            {
                _result = CheckError(engineState, "CreateEngine");
                RestoreNativeLogging(previousLogPath);
                return _result;
            }

            engineState = Handle.AttachCallback(_progress);
            if (engineState != EngineState.Success)
            {
                _result = CheckError(engineState, "AttachCallback");
                RestoreNativeLogging(previousLogPath);
                return _result;
            }

            ProvideOptionsToEngine();
            engineState = CreatorAccessors.Print(Identification, Handle);
            var resultCode = 0;
            engineState = CreatorAccessors.GetCreationResult(Identification, Handle, ref resultCode);
            if (engineState != EngineState.Success)
            {
                _result = CheckError(engineState, "GetCreationResult");
            }
            else
            {
                var nativeCreationResult = Validator.CheckEnumValue((NativeCreationResult)resultCode, Identification);
                _result = NativeEnumExtensions.NativeToManaged(nativeCreationResult);
                RaiseKissEventCreationSuccess();
            }

            RestoreNativeLogging(previousLogPath);
            return _result;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Opens or creates the HKCU key and, only for a non-empty path, swaps in that path as
        /// PluginLog. It returns the previous value, which is null if none was stored or it was not
        /// a string, and string.Empty when no path was given. Any registry exception is logged and
        /// then rethrown.
        /// </summary>
        public string EnableNativeLogging(string pathToLogFile)
        {
            var previousPath = string.Empty;
            try
            {
                using (var registryKey = Registry.CurrentUser.CreateSubKey("Software\\WELVITOR\\PRO"))
                {
                    if (registryKey != null)
                    {
                        if (!string.IsNullOrEmpty(pathToLogFile))
                        {
                            previousPath = registryKey.GetValue("PluginLog") as string;
                            registryKey.SetValue("PluginLog", pathToLogFile, RegistryValueKind.String);
                        }
                        registryKey.Flush();
                    }
                }
            }
            catch (Exception exception)
            {
                SafeInformer.LogException(Identification, exception);
                throw;
            }

            return previousPath;
        }

        /// <summary>
        /// Forwards to the native setter on the current Handle and logs the handle, name, value and
        /// state at verbose level.
        /// </summary>
        public override EngineState SetOption(NativeConstant<string> name, object value)
        {
            var engineState = CreatorAccessors.SetOption(Identification, Handle, name.Value, value);
            SafeInformer.LogVerboseMessage(Identification, "SetOption( {0}, {1}, {2}) = {3}", Handle, name.Value, value, engineState);
            return engineState;
        }

        public override EngineState PDFCreatorLoadOptionFile(string fileName)
        {
            var engineState = CreatorAccessors.PDFCreatorLoadOptionFile(Identification, Handle, fileName);
            SafeInformer.LogVerboseMessage(Identification, "PDFCreatorLoadOptionFile( {0}, {1}) = {2}", Handle, fileName, engineState);
            return engineState;
        }

        [SecurityPermission(SecurityAction.Demand, UnmanagedCode = true)]
        protected virtual void Dispose(bool disposing)
        {
            // Skips a missing or already invalid handle, so disposal only touches a live handle.
            if (Handle != null && !Handle.IsInvalid)
            {
                Handle.Dispose();
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "1#", Justification = "C++ code dependencies.")]
        protected abstract EngineState CreateEngine(string fileName, ref CreatorHandle handle);

        [SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "1#", Justification = "C++ code dependencies.")]
        public abstract EngineState CreateEngine(object document);

        /// <summary>
        /// Puts back the PluginLog value that EnableNativeLogging returned. Null means a path was
        /// written where there was no value, so the value is removed.
        /// </summary>
        private void RestoreNativeLogging(string previousPath)
        {
            // An empty string, which comes back when no log path was configured, goes through
            // EnableNativeLogging and writes nothing.
            if (previousPath != null)
            {
                EnableNativeLogging(previousPath);
                return;
            }

            using (var registryKey = Registry.CurrentUser.CreateSubKey("Software\\WELVITOR\\PRO"))
            {
                registryKey.DeleteValue("PluginLog", false);
            }
        }

        /// <summary>
        /// Maps a failing state to a result and a message naming the step. BadData gives
        /// CreationResult.BadData, for example "API: CreateEngine() - invalid arguments.". Fail and
        /// every other state, such as WrongPassword, give CreationResult.Fail, and only Fail gets
        /// the "failed." wording.
        /// </summary>
        private CreationResult CheckError(EngineState state, string methodName)
        {
            switch (state)
            {
                case EngineState.Fail:
                    _result = CreationResult.Fail;
                    _lastErrorDescription = string.Format(CultureInfo.InvariantCulture, "API: {0}() - failed.", methodName);
                    break;
                case EngineState.BadData:
                    _result = CreationResult.BadData;
                    _lastErrorDescription = string.Format(CultureInfo.InvariantCulture, "API: {0}() - invalid arguments.", methodName);
                    break;
                default:
                    _result = CreationResult.Fail;
                    _lastErrorDescription = string.Format(CultureInfo.InvariantCulture, "API: {0}() - unknown result.", methodName);
                    break;
            }

            return _result;
        }

        private int OnProgress(int progress, int progressMax, int statusCode, string statusText)
        {
            // With no subscribers the method returns 1 without building event arguments.
            if (_progressChanged == null)
            {
                return 1;
            }
            var eventArgs = new ProgressEventArgs(progress, progressMax, statusCode, statusText);
            _progressChanged(this, eventArgs);
            // All handlers share one ProgressEventArgs, so the StopProgress value left after the
            // last handler decides: 0 if it is set, 1 otherwise.
            return !eventArgs.StopProgress ? 1 : 0;
        }

        protected abstract EngineState RaiseKissEventCreationSuccess();
    }
}
