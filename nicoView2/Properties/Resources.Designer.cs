//------------------------------------------------------------------------------
// The images of the program's resources. The original image files are not in the tree, so each
// resource is a blank placeholder bitmap of its size, made in code; like a resource read from a
// ResourceManager, every read returns a new bitmap.
//------------------------------------------------------------------------------

namespace nicoView2.Properties {
    
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        internal Resources() {
        }
        
        /// <summary>
        /// The sample wallpaper of the settings dialog's preview (参考画像).
        /// </summary>
        internal static System.Drawing.Bitmap sanko {
            get {
                return new System.Drawing.Bitmap(400, 300);
            }
        }
        
        /// <summary>
        /// The icon of the "start the slot" button.
        /// </summary>
        internal static System.Drawing.Bitmap nico_on {
            get {
                return new System.Drawing.Bitmap(16, 16);
            }
        }
        
        /// <summary>
        /// The thumbnail shown for a community without one.
        /// </summary>
        internal static System.Drawing.Bitmap nico_off {
            get {
                return new System.Drawing.Bitmap(64, 64);
            }
        }
    }
}
