namespace GameCapture.Localization {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Strings_German {
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal Strings_German() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    resourceMan = new global::System.Resources.ResourceManager("GameCapture.Localization.Strings_German", typeof(Strings_German).Assembly);
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   The language table registered with Loc.
        /// </summary>
        internal static global::System.Resources.ResourceManager Instance {
            get {
                return ResourceManager;
            }
        }
    }
}
