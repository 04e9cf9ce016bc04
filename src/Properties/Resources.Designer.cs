namespace BFToolBox.Properties {
    
    /// <summary>
    /// Strongly typed access to the images in Resources.resx (blank placeholders for the missing art).
    /// </summary>
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("BFToolBox.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap ServerNA1 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ServerNA1", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap delete {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("delete", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap error {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("error", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap help {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("help", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap install {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("install", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap internetconnection {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("internetconnection", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap online {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("online", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap otheroptions {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("otheroptions", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap ping {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ping", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap refresh {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("refresh", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap repair {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("repair", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap standard {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("standard", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap user {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("user", resourceCulture)));
            }
        }
    }
}
