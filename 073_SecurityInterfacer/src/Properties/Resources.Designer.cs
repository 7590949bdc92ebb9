namespace SecurityInterfacer.Properties
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Resources;

    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0"), DebuggerNonUserCode]
    internal class Resources
    {
        private static CultureInfo resourceCulture;
        private static ResourceManager resourceMan;

        internal Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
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

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    ResourceManager manager = new ResourceManager("SecurityInterfacer.Properties.Resources", typeof(SecurityInterfacer.Properties.Resources).Assembly);
                    resourceMan = manager;
                }
                return resourceMan;
            }
        }

        internal static string InvalidMasterCode
        {
            get
            {
                return ResourceManager.GetString("InvalidMasterCode", resourceCulture);
            }
        }

        internal static string MasterCodeEmpty
        {
            get
            {
                return ResourceManager.GetString("MasterCodeEmpty", resourceCulture);
            }
        }

        internal static string MaximumCodesReached
        {
            get
            {
                return ResourceManager.GetString("MaximumCodesReached", resourceCulture);
            }
        }

        internal static string NonStandardMask
        {
            get
            {
                return ResourceManager.GetString("NonStandardMask", resourceCulture);
            }
        }

        internal static string ProgrammerErrorConnectionMessage
        {
            get
            {
                return ResourceManager.GetString("ProgrammerErrorConnectionMessage", resourceCulture);
            }
        }

        internal static string ProgrammerErrorNoPartMessage
        {
            get
            {
                return ResourceManager.GetString("ProgrammerErrorNoPartMessage", resourceCulture);
            }
        }

        internal static string ProgrammerErrorTransmissionMessage
        {
            get
            {
                return ResourceManager.GetString("ProgrammerErrorTransmissionMessage", resourceCulture);
            }
        }

        internal static string ProgrammerErrorWrongPartMessage
        {
            get
            {
                return ResourceManager.GetString("ProgrammerErrorWrongPartMessage", resourceCulture);
            }
        }

        internal static string ProgrammerSingleUseMessage
        {
            get
            {
                return ResourceManager.GetString("ProgrammerSingleUseMessage", resourceCulture);
            }
        }

        internal static string ReadBeforeAdvanced
        {
            get
            {
                return ResourceManager.GetString("ReadBeforeAdvanced", resourceCulture);
            }
        }

        internal static string SupervisorCodeTooLong
        {
            get
            {
                return ResourceManager.GetString("SupervisorCodeTooLong", resourceCulture);
            }
        }

        internal static string UpperRelayMatchWarning
        {
            get
            {
                return ResourceManager.GetString("UpperRelayMatchWarning", resourceCulture);
            }
        }

        internal static string ValueNotNumeric
        {
            get
            {
                return ResourceManager.GetString("ValueNotNumeric", resourceCulture);
            }
        }
    }
}
