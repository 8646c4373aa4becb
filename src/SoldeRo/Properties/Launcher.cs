/*
 * Holds the launcher's resource and settings accessors, its JSON-mapped launch data models with
 * validity checks, and its message-box helpers. Resources builds one ResourceManager on first use
 * and casts each looked-up object to a bitmap, icon or byte array, while Settings exposes one
 * application-scoped value through a shared synchronized instance. Newtonsoft.Json fills
 * StateConsumer, HelperMethodDeSerializer and TestReponseAnnotation under numeric keys, and each
 * offers an IsValid or IsComplete check; HelperMethodDeSerializer calls IsValid on every nested
 * TestReponseAnnotation. FacadeReaderList shows error, info and yes/no dialogs, moves to a form's
 * UI thread when needed, and uses InterpreterInstanceTemplate, a one-shot thread hook, to center
 * the dialog over the form; ManagerReponseCandidate forwards to it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using System.Threading.Tasks;

using System.Runtime.InteropServices;

using Newtonsoft.Json;

using Launcher.Structs;
using Launcher.Mocks;
using Launcher.States;
using Launcher.Templates;
using SoldeRo.Serialization;
using Launcher.Annotations;

using SoldeRo.Consumers;
using SoldeRo.Common;
using SoldeRo.Resolver;
using SoldeRo.Lists;
using SoldeRo.Filter;
using System.Drawing;


#region Resources
namespace SoldeRo.Properties
{
    /// <summary>
    ///   Represents a strongly typed resource.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources 
    {
        /// <summary>
        /// Created on the first read of ResourceManager and reused for every lookup after that.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;

        /// <summary>
        /// Passed to every GetObject call. While it stays null, the ResourceManager looks resources
        /// up for the current thread's UI culture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;

        /// <summary>
        ///   Initializes a new instance of the Resources class.
        /// </summary>
        internal Resources()
        {
        }

        /// <summary>
        ///   Gets the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    // Built for this class's assembly with a base name from
                    // ContextConsumer.smethod_0, so every lookup below reads resources embedded in
                    // that assembly. Later reads skip this line and return the same instance.
                    resourceMan = new global::System.Resources.ResourceManager(ContextConsumer.smethod_0(25051), typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap StartParameter()
        {
            // GetObject returns null when no resource of that name exists, so the cast also gives
            // null. A resource of another type makes the cast throw InvalidCastException. The byte
            // array and icon lookups below behave the same way.
            object obj = ResourceManager.GetObject(ContextConsumer.smethod_0(25018), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] TestParameter()
        {
            object obj = ResourceManager.GetObject(ContextConsumer.smethod_0(24971), resourceCulture);
            return ((byte[])(obj));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon similar to (Icon).
        /// </summary>
        internal static System.Drawing.Icon AppIcon()
        {
            object obj = ResourceManager.GetObject(ContextConsumer.smethod_0(24987), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] OrderParameter()
        {
            object obj = ResourceManager.GetObject(ContextConsumer.smethod_0(26220), resourceCulture);
            return ((byte[])(obj));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] ForgotParameter()
        {
            object obj = ResourceManager.GetObject(ContextConsumer.smethod_0(26228), resourceCulture);
            return ((byte[])(obj));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] DefineParameter()
        {
            object obj = ResourceManager.GetObject(ContextConsumer.smethod_0(26176), resourceCulture);
            return ((byte[])(obj));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] AwakeParameter()
        {
            object obj = ResourceManager.GetObject(ContextConsumer.smethod_0(26200), resourceCulture);
            return ((byte[])(obj));
        }

        /// <summary>
        /// Takes no input and always returns true; FillAttribute below always returns false. The
        /// other ...Attribute pairs in this file follow the same pattern.
        /// </summary>
        internal static bool VisitAttribute()
        {
            return true;
        }

        internal static bool FillAttribute()
        {
            return false;
        }
    }
}
#endregion

#region Settings
namespace SoldeRo.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "14.0.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance;
        
        /// <summary>
        /// Returns the single instance made by the static constructor, so every caller reads the
        /// same settings object.
        /// </summary>
        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }
        
        public Settings()
        {
        }

        /// <summary>
        /// When set, the base URL of the launch data instead of the one built in.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DataBaseUrl
        {
            get
            {
                // The indexer returns the value loaded from the application configuration, or the
                // empty-string default from the attribute when the setting is absent. The property
                // has no setter, so code can only read it.
                return ((string)(this["DataBaseUrl"]));
            }
        }

        static Settings()
        {
            // Synchronized wraps the instance so several threads can read it. The static
            // constructor runs before Default is first read, so Default is never null.
            defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        }

        internal static bool InitAttribute()
        {
            return true;
        }

        internal static bool CalculateAttribute()
        {
            return false;
        }
    }
}
#endregion

namespace SoldeRo.Consumers
{
    /// <summary>
    /// Holds three strings read from JSON keys "1", "2" and "3". The JsonProperty attributes let
    /// Newtonsoft.Json fill these internal properties, which it would otherwise skip as non-public.
    /// </summary>
    internal class StateConsumer
    {
        private string createParameter;

        private string enableParameter;

        private string destroyParameter;

        [JsonProperty(PropertyName = "1")]
        internal string CreateParameter
        { 
            get { return createParameter; }
            set { createParameter = value; }
        }

        [JsonProperty(PropertyName = "2")]
        internal string EnableParameter
        {
            get { return enableParameter; }
            set { enableParameter = value; }
        }

        [JsonProperty(PropertyName = "3")]
        internal string DestroyParameter
        {
            get { return destroyParameter; }
            set { destroyParameter = value; }
        }

        /// <summary>
        /// IsComplete is not checked first, so a null or empty EnableParameter is passed straight
        /// to Interpreter.FromHex.
        /// </summary>
        internal byte[] DecodeEnableParameter()
        {
            return Interpreter.FromHex(EnableParameter, ContextConsumer.smethod_0(26152));
        }
  
        internal byte[] DecodeDestroyParameter()
        {
            // Like DecodeEnableParameter, it reads one string without calling IsComplete, and
            // neither decoder looks at CreateParameter.
            return Interpreter.FromHex(DestroyParameter, ContextConsumer.smethod_0(26154));
        }

        /// <summary>
        /// Returns true only when all three strings are non-null and non-empty. For example,
        /// CreateParameter "a" with an empty EnableParameter returns false at the second check, and
        /// DestroyParameter is never read.
        /// </summary>
        internal bool IsComplete()
        {
            if (!string.IsNullOrEmpty(CreateParameter))
            {
                if (!string.IsNullOrEmpty(EnableParameter))
                {
                    return !string.IsNullOrEmpty(DestroyParameter);
                }
            }
            return false;
        }

        internal static bool MoveAttribute()
        {
            return true;
        }

        internal static bool SetAttribute()
        {
            return false;
        }
    }
}

namespace SoldeRo.Serialization
{
    /// <summary>
    /// Top-level launch data record read from JSON keys "1" to "9". VerifyParameter and
    /// RemoveParameter share the ModelTagStruct type, and PrintParameter holds the
    /// TestReponseAnnotation entries that describe each file.
    /// </summary>
    internal class HelperMethodDeSerializer
    {
        private ModelTagStruct verifyParameter;

        private QueueMockStatus updateParameter;

        private List<TestReponseAnnotation> printParameter;

        private ModelTagStruct removeParameter;

        private string deleteParameter;

        private string writeParameter;

        private long instantiateParameter;

        private string fillParameter;

        private int setParameter;

        [JsonProperty(PropertyName = "1")]
        internal ModelTagStruct VerifyParameter
        { 
            get { return verifyParameter; }
            set { verifyParameter = value; }
        }

        [JsonProperty(PropertyName = "2")]
        internal QueueMockStatus UpdateParameter
        { 
            get { return updateParameter; }
            set { updateParameter = value; }
        }

        [JsonProperty(PropertyName = "3")]
        internal List<TestReponseAnnotation> PrintParameter
        { 
            get { return printParameter; }
            set { printParameter = value; }
        }

        [JsonProperty(PropertyName = "4")]
        internal ModelTagStruct RemoveParameter
        { 
            get { return removeParameter; }
            set { removeParameter = value; }
        }

        [JsonProperty(PropertyName = "5")]
        internal string DeleteParameter
        { 
            get { return deleteParameter; }
            set { deleteParameter = value; }
        }

        [JsonProperty(PropertyName = "6")]
        internal string WriteParameter
        { 
            get { return writeParameter; }
            set { writeParameter = value; }
        }

        [JsonProperty(PropertyName = "7")]
        internal long InstantiateParameter
        { 
            get { return instantiateParameter; }
            set { instantiateParameter = value; }
        }

        [JsonProperty(PropertyName = "8")]
        internal string FillParameter
        { 
            get { return fillParameter; }
            set { fillParameter = value; }
        }

        [JsonProperty(PropertyName = "9")]
        internal int SetParameter
        { 
            get { return setParameter; }
            set { setParameter = value; }
        }

        /// <summary>
        /// Valid only when VerifyParameter, UpdateParameter and RemoveParameter are non-null with
        /// IsValid true, PrintParameter has at least one entry and every entry is valid,
        /// DeleteParameter is non-empty and InstantiateParameter is non-zero. Negative values pass,
        /// and WriteParameter, FillParameter and SetParameter are not checked.
        /// </summary>
        internal bool IsValid()
        {
            if (VerifyParameter != null)
            {
                if (VerifyParameter.IsValid())
                {
                    if (UpdateParameter != null)
                    {
                        if (UpdateParameter.IsValid())
                        {
                            if (PrintParameter != null)
                            {
                                if (PrintParameter.Count > 0)
                                {
                                    // Entries are checked in list order, and the first invalid one
                                    // ends the whole check with false. A null entry would throw
                                    // NullReferenceException, since IsValid is called on it
                                    // directly.
                                    foreach (TestReponseAnnotation reponse in PrintParameter)
                                    {
                                        if (!reponse.IsValid())
                                        {
                                            return false;
                                        }
                                    }
                                    // Reached only after every PrintParameter entry has passed.
                                    // RemoveParameter is held to the same ModelTagStruct.IsValid
                                    // rule as VerifyParameter.
                                    if (RemoveParameter != null)
                                    {
                                        if (RemoveParameter.IsValid())
                                        {
                                            if (DeleteParameter != null)
                                            {
                                                if (!DeleteParameter.Equals(""))
                                                {
                                                    if (InstantiateParameter != 0)
                                                    {
                                                        return true;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Builds a ModelTagStruct from the three strings and returns it as a
        /// ComposerIdentifierResolver. Nothing is validated here, so the result's IsValid may still
        /// be false.
        /// </summary>
        internal static ComposerIdentifierResolver CreateResolver(string postMethod, string findMethod, string setupMethod)
        {
            return new ModelTagStruct{PostMethod = postMethod, FindMethod = findMethod, SetupMethod = setupMethod};
        }

        internal static bool PatchAttribute()
        {
            return true;
        }

        internal static bool ComputeAttribute()
        {
            return false;
        }
    }
}

namespace Launcher.Annotations
{
    /// <summary>
    /// One entry of HelperMethodDeSerializer.PrintParameter, read from JSON keys "1" to "7". Its
    /// CountParameter list holds FactoryMethodDeSerializer items, and ViewReader holds a
    /// CodeCandidateMock.
    /// </summary>
    internal class TestReponseAnnotation
    {
        /// <summary>
        /// How a file of the launch data is got: DEFAULT is not downloaded, FILE is downloaded as
        /// it is, ZIP is downloaded and unpacked into the game folder.
        /// </summary>
        internal enum T
        {
            DEFAULT,
            FILE,
            ZIP
        }

        private string cloneParameter;

        private string patchParameter;

        private ModelTagStruct getParameter;

        private ModelTagStruct reflectParameter;

        private List<FactoryMethodDeSerializer> countParameter;

        private CodeCandidateMock viewReader;

        private string pushReader;

        [JsonProperty(PropertyName = "1")]
        internal string CloneParameter
        {
            get { return cloneParameter; }
            set { cloneParameter = value; }
        }

        [JsonProperty(PropertyName = "2")]
        internal string PatchParameter
        { 
            get { return patchParameter; }
            set { patchParameter = value; }
        }

        [JsonProperty(PropertyName = "3")]
        internal ModelTagStruct GetParameter
        { 
            get { return getParameter; }
            set { getParameter = value; }
        }

        [JsonProperty(PropertyName = "4")]
        internal ModelTagStruct ReflectParameter
        { 
            get { return reflectParameter; }
            set { reflectParameter = value; }
        }

        [JsonProperty(PropertyName = "5")]
        internal List<FactoryMethodDeSerializer> CountParameter
        { 
            get { return countParameter; }
            set { countParameter = value; }
        }

        [JsonProperty(PropertyName = "6")]
        internal CodeCandidateMock ViewReader
        { 
            get { return viewReader; }
            set { viewReader = value; }
        }

        [JsonProperty(PropertyName = "7")]
        internal string PushReader
        { 
            get { return pushReader; }
            set { pushReader = value; }
        }

        /// <summary>
        /// Valid only when CloneParameter is non-empty, GetParameter and ReflectParameter are
        /// non-null with IsValid true, and CountParameter has at least one element. The elements
        /// themselves are not validated, and PatchParameter, ViewReader and PushReader may hold
        /// anything.
        /// </summary>
        internal bool IsValid()
        {
            // The string check comes first, so a missing CloneParameter returns false before any
            // nested IsValid is called.
            if (string.IsNullOrEmpty(CloneParameter))
            {
                return false;
            }
            if (GetParameter != null)
            {
                if (GetParameter.IsValid())
                {
                    if (ReflectParameter != null)
                    {
                        if (ReflectParameter.IsValid())
                        {
                            if (CountParameter != null)
                            {
                                if (CountParameter.Count > 0)
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        internal static bool AssetAttribute()
        {
            return true;
        }

        internal static bool ValidateAttribute()
        {
            return false;
        }
    }
}

namespace Launcher.Templates
{
    /// <summary>
    /// Centers the first window on this thread that gets message 5 over a given owner rectangle. It
    /// installs a thread hook when constructed and removes the hook once that window is handled.
    /// Create it on the dialog's thread just before the dialog is shown, and dispose it after the
    /// dialog closes.
    /// </summary>
    internal class InterpreterInstanceTemplate : IDisposable
    {
        private readonly IWin32Window owner;

        /// <summary>
        /// Kept in a field so the delegate handed to native code stays reachable and is not
        /// garbage-collected while the hook is installed.
        /// </summary>
        private readonly AttributeInstanceTemplate.HookProc hookProc;

        private readonly IntPtr hookHandle;

        private readonly int left, top, width, height;

        internal InterpreterInstanceTemplate(IWin32Window ownerWindow, int ownerLeft, int ownerTop, int ownerWidth, int ownerHeight)
        {
            left = ownerLeft;
            top = ownerTop;
            width = ownerWidth;
            height = ownerHeight;
            owner = ownerWindow;
            hookProc = new AttributeInstanceTemplate.HookProc(HookCallback);
            // Hooks WH_CALLWNDPROCRET for the current thread id with no module handle. The
            // callback runs after each window procedure on this thread returns, which includes the
            // dialog shown next on the same thread.
            hookHandle = AttributeInstanceTemplate.SetWindowsHookEx(AttributeInstanceTemplate.HookType.WH_CALLWNDPROCRET, hookProc, IntPtr.Zero, (uint)AttributeInstanceTemplate.GetCurrentThreadId());
        }

        public void Dispose()
        {
            AttributeInstanceTemplate.UnhookWindowsHookEx(hookHandle);
        }

        private IntPtr HookCallback(int code, IntPtr wParam, IntPtr lParam)
        {
            // Negative codes skip all handling and go straight to the next hook. For other codes,
            // the CWPRETSTRUCT at lParam tells which window received which message.
            if (code >= 0)
            {
                AttributeInstanceTemplate.CWPRETSTRUCT messageInfo = (AttributeInstanceTemplate.CWPRETSTRUCT)Marshal.PtrToStructure(lParam, typeof(AttributeInstanceTemplate.CWPRETSTRUCT));
                IntPtr hook = hookHandle;
                // Only message number 5 triggers centering. The first such message centers that
                // window and removes the hook, so windows opened later on the thread stay where
                // they are.
                if (messageInfo.message == 5U)
                {
                    // Any exception from centering is swallowed, so the callback does not throw
                    // back into native code. The finally removes the hook whether or not the move
                    // worked.
                    try
                    {
                        CenterWindow(messageInfo.hwnd);
                    }
                    catch (Exception)
                    {
                    }
                    finally
                    {
                        AttributeInstanceTemplate.UnhookWindowsHookEx(hookHandle);
                    }
                }
                return AttributeInstanceTemplate.CallNextHookEx(hook, code, wParam, lParam);
            }
            // Both return paths pass the message to the next hook in the chain, so other hooks on
            // the thread still see it.
            return AttributeInstanceTemplate.CallNextHookEx(hookHandle, code, wParam, lParam);
        }

        private void CenterWindow(IntPtr windowHandle)
        {
            // The owner's midpoint: with left 100, top 50, width 800 and height 600, the center is
            // (500, 350). Integer division drops half pixels.
            Point center = new Point(left + width / 2, top + height / 2);
            AttributeInstanceTemplate.RECT rect;
            
            // If GetWindowRect fails, nothing is moved and the dialog keeps the position the
            // system gave it.
            if (AttributeInstanceTemplate.GetWindowRect(windowHandle, out rect))
            {
                int windowWidth = rect.Right - rect.Left;
                int windowHeight = rect.Bottom - rect.Top;
                Point location = new Point(0, 0);
                // A 300 by 200 dialog around the center (500, 350) gets its top-left corner at
                // (350, 250).
                location.X = center.X - windowWidth / 2;
                location.Y = center.Y - windowHeight / 2;
                // SetWindowPos runs in a thread-pool task with SWP_ASYNCWINDOWPOS, so the hook
                // callback returns without waiting for the move. SWP_NOSIZE makes the width and
                // height passed here ignored, and SWP_NOZORDER and SWP_NOACTIVATE leave stacking
                // and focus alone.
                Task.Factory.StartNew(() =>
                {
                    return AttributeInstanceTemplate.SetWindowPos(windowHandle, (IntPtr)0, location.X, location.Y, windowWidth, windowHeight, AttributeInstanceTemplate.SetWindowPosFlags.SWP_ASYNCWINDOWPOS
                        | AttributeInstanceTemplate.SetWindowPosFlags.SWP_NOACTIVATE
                        | AttributeInstanceTemplate.SetWindowPosFlags.SWP_NOOWNERZORDER
                        | AttributeInstanceTemplate.SetWindowPosFlags.SWP_NOSIZE
                        | AttributeInstanceTemplate.SetWindowPosFlags.SWP_NOZORDER);
                });
            }
        }

        internal static bool CustomizeAttribute()
        {
            return true;
        }

        internal static bool CallAttribute()
        {
            return false;
        }
    }
}

namespace SoldeRo.Lists
{
    /// <summary>
    /// A single static switch chooses between custom dialogs and standard message boxes for every
    /// helper here, and all callers share it. It starts false, so standard boxes are used until
    /// SetUseCustomDialogs(true) is called.
    /// </summary>
    internal static class FacadeReaderList
    {
        private static bool useCustomDialogs;

        internal static bool GetUseCustomDialogs()
        {
            return useCustomDialogs;
        }

        internal static void SetUseCustomDialogs(bool value)
        {
            useCustomDialogs = value;
        }

        /// <summary>
        /// Calls itself again through Invoke when it runs off the form's thread, so the dialog and
        /// hook are always set up on the UI thread. Invoke blocks the caller until the box is
        /// closed.
        /// </summary>
        internal static void ShowError(string message, Form form)
        {
            if (form.InvokeRequired)
            {
                form.Invoke(new Action<string, Form>(ShowError), message, form);
                return;
            }
            // Wraps the form handle as the dialog owner. The centerer must exist before the box is
            // shown so its hook catches the new window.
            AdapterMockStatus owner = new AdapterMockStatus(form.Handle);
            InterpreterInstanceTemplate centerer = new InterpreterInstanceTemplate(owner, form.Left, form.Top, form.Width, form.Height);
            try
            {
                if (useCustomDialogs)
                {
                    AttributeConfigFilter.ShowCenteredOnOwner(owner, message, ContextConsumer.smethod_0(26148));
                }
                else
                {
                    MessageBox.Show(owner, message, ContextConsumer.smethod_0(26148), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            finally
            {
                // Runs even when showing the box throws, so the thread hook does not outlive the
                // dialog.
                if (centerer != null)
                {
                    ((IDisposable)centerer).Dispose();
                }
            }
        }

        /// <summary>
        /// Without a form there is no owner and no centering hook, and the custom path centers on
        /// the screen instead.
        /// </summary>
        internal static void ShowError(string message)
        {
            if (useCustomDialogs)
            {
                AttributeConfigFilter.ShowCenteredOnScreen(message, ContextConsumer.smethod_0(26173));
                return;
            }
            // MessageBoxIcon.Hand shows the error icon, while the ShowInfo overloads use Asterisk.
            MessageBox.Show(message, ContextConsumer.smethod_0(26173), MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        /// <summary>
        /// Same pattern as ShowError with a form: moves to the UI thread, sets up owner and
        /// centerer, and removes the hook in finally.
        /// </summary>
        internal static void ShowInfo(string message, Form form)
        {
            if (form.InvokeRequired)
            {
                form.Invoke(new Action<string, Form>(ShowInfo), message, form);
                return;
            }
            AdapterMockStatus owner = new AdapterMockStatus(form.Handle);
            InterpreterInstanceTemplate centerer = new InterpreterInstanceTemplate(owner, form.Left, form.Top, form.Width, form.Height);
            try
            {
                if (useCustomDialogs)
                {
                    AttributeConfigFilter.ShowCenteredOnOwner(owner, message, ContextConsumer.smethod_0(26170));
                }
                else
                {
                    MessageBox.Show(owner, message, ContextConsumer.smethod_0(26170), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            finally
            {
                if (centerer != null)
                {
                    ((IDisposable)centerer).Dispose();
                }
            }
        }

        internal static void ShowInfo(string message)
        {
            if (useCustomDialogs)
            {
                AttributeConfigFilter.ShowCenteredOnScreen(message, ContextConsumer.smethod_0(26163));
                return;
            }
            MessageBox.Show(message, ContextConsumer.smethod_0(26163), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        internal static bool AskQuestion(string message, Form form)
        {
            if (form.InvokeRequired)
            {
                // The result comes back across threads boxed as object and is unboxed to bool, so
                // the caller on any thread gets the user's answer.
                return (bool)form.Invoke(new Func<string, Form, bool>(AskQuestion), message, form);
            }
            AdapterMockStatus owner = new AdapterMockStatus(form.Handle);
            InterpreterInstanceTemplate centerer = new InterpreterInstanceTemplate(owner, form.Left, form.Top, form.Width, form.Height);
            try
            {
                if (useCustomDialogs)
                {
                    return ParamIdentifierResolver.Confirm(owner, message, ContextConsumer.smethod_0(26120));
                }
                // The box offers Yes, No and Cancel, but only Yes returns true; No, Cancel and
                // closing the box all give false.
                return MessageBox.Show(owner, message, ContextConsumer.smethod_0(26120), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) == DialogResult.Yes;
            }
            finally
            {
                if (centerer != null)
                {
                    ((IDisposable)centerer).Dispose();
                }
            }
        }

        internal static bool AskQuestion(string message)
        {
            if (useCustomDialogs)
            {
                // The custom path leaves the answer to ParamIdentifierResolver.Confirm and returns
                // its bool as it is.
                return ParamIdentifierResolver.Confirm(message, ContextConsumer.smethod_0(26113));
            }
            return MessageBox.Show(message, ContextConsumer.smethod_0(26113), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        internal static bool SortAttribute()
        {
            return true;
        }

        internal static bool ResetAttribute()
        {
            return false;
        }

        /// <summary>
        /// A minimal IWin32Window that reports a stored handle, so a raw form handle can serve as a
        /// dialog owner without passing the Form itself.
        /// </summary>
        internal class AdapterMockStatus : IWin32Window
        {
            private IntPtr handle;

            #region Constructors

            internal AdapterMockStatus(IntPtr windowHandle)
            {
                handle = windowHandle;
            }

            #endregion

            #region Properties

            public IntPtr Handle
            {
                get { return handle; }
            }

            #endregion

            internal static bool StopAttribute()
            {
                return true;
            }

            internal static bool SearchAttribute()
            {
                return false;
            }
        }
    }
}

namespace SoldeRo.Candidates
{
    /// <summary>
    /// Instance wrapper over FacadeReaderList. The protected constructor lets only derived classes
    /// create it, and every instance shares FacadeReaderList's single custom-dialog switch.
    /// </summary>
    internal class ManagerReponseCandidate
    {
        #region Constructors

        protected ManagerReponseCandidate()
        {
        }

        #endregion

        #region Public Methods

        #region ShowInfo with UI

        internal void ShowInfo(string message, Form form)
        {
            // Forwards unchanged, so moving to the UI thread and centering both come from
            // FacadeReaderList.
            FacadeReaderList.ShowInfo(message, form);
        }

        /// <summary>
        /// Информация
        /// </summary>
        internal void ShowInfo(string message)
        {
            FacadeReaderList.ShowInfo(message);
        }

        #endregion
        #region ShowError with UI

        internal void ShowError(string message, Form form)
        {
            FacadeReaderList.ShowError(message, form);
        }

        /// <summary>
        /// Ошибка 
        /// </summary>
        internal void ShowError(string message)
        {
            FacadeReaderList.ShowError(message);
        }

        #endregion
        #region ShowMessage with UI

        /// <summary>
        /// Returns true only for a Yes answer, matching FacadeReaderList.AskQuestion.
        /// </summary>
        internal bool AskQuestion(string message, Form form)
        {
            return FacadeReaderList.AskQuestion(message, form);
        }

        /// <summary>
        /// Вопрос 
        /// </summary>
        internal bool AskQuestion(string message)
        {
            return FacadeReaderList.AskQuestion(message);
        }

        #endregion
        #endregion

        /// <summary>
        /// Constant true, and InstantiateAttribute below returns constant false, like the other
        /// pairs in this file.
        /// </summary>
        internal static bool InvokeAttribute()
        {
            return true;
        }

        internal static bool InstantiateAttribute()
        {
            return false;
        }
    }
}
