namespace BlueDorvidorGC {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public sealed class CDeviceResx {
        
        private const int MAJOR_COMPUTER = 1;
        private const int MAJOR_PHONE = 2;
        private const int MAJOR_LAN = 3;
        private const int MAJOR_AUDIO_VIDEO = 4;
        private const int MAJOR_PERIPHERAL = 5;
        private const int MAJOR_IMAGING = 6;
        
        private const int MINOR_IMAGING_DISPLAY = 4;
        private const int MINOR_IMAGING_CAMERA = 8;
        private const int MINOR_IMAGING_SCANNER = 16;
        private const int MINOR_IMAGING_PRINTER = 32;
        
        private static global::System.Resources.ResourceManager ResourceManager_SMALL;
        
        private static global::System.Resources.ResourceManager ResourceManager_LARGE;
        
        private static string[] COD_NAMES = new string[] {
                "COD",
                "COD_COMPUTER_MINOR_UNCLASSIFIED",
                "COD_COMPUTER_MINOR_DESKTOP",
                "COD_COMPUTER_MINOR_SERVER",
                "COD_COMPUTER_MINOR_LAPTOP",
                "COD_COMPUTER_MINOR_HANDHELD",
                "COD_COMPUTER_MINOR_PALM",
                "COD_COMPUTER_MINOR_WEARABLE",
                "COD_PHONE_MINOR_UNCLASSIFIED",
                "COD_PHONE_MINOR_CELLULAR",
                "COD_PHONE_MINOR_CORDLESS",
                "COD_PHONE_MINOR_SMART",
                "COD_PHONE_MINOR_WIRED_MODEM",
                "COD_AUDIO_MINOR_UNCLASSIFIED",
                "COD_AUDIO_MINOR_HEADSET",
                "COD_AUDIO_MINOR_HANDS_FREE",
                "COD_AUDIO_MINOR_HEADSET_HANDS_FREE",
                "COD_AUDIO_MINOR_MICROPHONE",
                "COD_AUDIO_MINOR_LOUDSPEAKER",
                "COD_AUDIO_MINOR_HEADPHONES",
                "COD_AUDIO_MINOR_PORTABLE_AUDIO",
                "COD_AUDIO_MINOR_CAR_AUDIO",
                "COD_AUDIO_MINOR_SET_TOP_BOX",
                "COD_AUDIO_MINOR_HIFI_AUDIO",
                "COD_AUDIO_MINOR_VCR",
                "COD_AUDIO_MINOR_VIDEO_CAMERA",
                "COD_AUDIO_MINOR_CAMCORDER",
                "COD_AUDIO_MINOR_VIDEO_MONITOR",
                "COD_AUDIO_MINOR_VIDEO_DISPLAY_LOUDSPEAKER",
                "COD_AUDIO_MINOR_VIDEO_DISPLAY_CONFERENCING",
                "COD_AUDIO_MINOR_GAMING_TOY",
                "COD_PERIPHERAL_MINOR_NO_CATEGORY",
                "COD_PERIPHERAL_MINOR_JOYSTICK",
                "COD_PERIPHERAL_MINOR_GAMEPAD",
                "COD_PERIPHERAL_MINOR_REMOTE_CONTROL",
                "COD_PERIPHERAL_MINOR_SENSING",
                "COD_IMAGING_MINOR_DISPLAY_MASK",
                "COD_IMAGING_MINOR_CAMERA_MASK",
                "COD_IMAGING_MINOR_SCANNER_MASK",
                "COD_IMAGING_MINOR_PRINTER_MASK",
                "COD_LAN_MINOR_UNCLASSIFIED"};
        
        public static System.Drawing.Image resourceImage(string ImageName, bool UseSmallImages) {
            return ((System.Drawing.Image)(ResourceManager(UseSmallImages).GetObject(ImageName)));
        }
        
		public static System.Drawing.Bitmap resourceBitmap(string ImageName, bool UseSmallImages) {
            return ((System.Drawing.Bitmap)(ResourceManager(UseSmallImages).GetObject(ImageName)));
        }
        
		public static System.Drawing.Icon resourceIcon(string ImageName, bool UseSmallImages) {
            System.Drawing.Bitmap theBitmap = ((System.Drawing.Bitmap)(ResourceManager(UseSmallImages).GetObject(ImageName)));
            if ((theBitmap == null)) {
                return null;
            }
            System.Drawing.Icon retVal = System.Drawing.Icon.FromHandle(theBitmap.GetHicon());
            theBitmap.Dispose();
            return retVal;
        }

        public static void LoadCODImages(System.Windows.Forms.ImageList il, bool UseSmallImages) {
            System.Resources.ResourceManager rsxmgr = ResourceManager(UseSmallImages);
            foreach (string e in COD_NAMES) {
                il.Images.Add((System.Drawing.Image)rsxmgr.GetObject(e));
            }
        }

        public static System.Drawing.Image CODImage(int Major, int Minor, bool UseSmallImages) {
			string iName = COD_NAMES[CODImageIndex(Major, Minor)];
            return (System.Drawing.Image)ResourceManager(UseSmallImages).GetObject(iName);
        }
        
		public static System.Drawing.Bitmap CODBitmap(int Major, int Minor, bool UseSmallImages) {
			string iName = COD_NAMES[CODImageIndex(Major, Minor)];
			return (System.Drawing.Bitmap)ResourceManager(UseSmallImages).GetObject(iName);
        }
        
		public static System.Drawing.Icon CODIcon(int Major, int Minor, bool UseSmallImages) {
			string iName = COD_NAMES[CODImageIndex(Major, Minor)];
			System.Drawing.Bitmap theBitmap = (System.Drawing.Bitmap)ResourceManager(UseSmallImages).GetObject(iName);
            System.Drawing.Icon retVal = System.Drawing.Icon.FromHandle(theBitmap.GetHicon());
            if ((theBitmap != null)) {
                theBitmap.Dispose();
            }
            return retVal;
        }

        public static string CODImageName(int Major, int Minor) {
			return COD_NAMES[CODImageIndex(Major, Minor)];
        }

		public static int CODImageIndex(int Major, int Minor, int BaseIndex) {
			return CODImageIndex(Major, Minor) + BaseIndex;
		}

		public static int CODImageIndex(int Major, int Minor) {
			switch (Major) {
				case MAJOR_COMPUTER:
					switch (Minor) {
						case 0:
							return 1;
						case 1:
							return 2;
						case 2:
							return 3;
						case 3:
							return 4;
						case 4:
							return 5;
						case 5:
							return 6;
						case 6:
							return 7;
					}
					break;
				case MAJOR_PHONE:
					switch (Minor) {
						case 0:
							return 8;
						case 1:
							return 9;
						case 2:
							return 10;
						case 3:
							return 11;
						case 4:
							return 12;
					}
					break;
				case MAJOR_LAN:
					return 40;
				case MAJOR_AUDIO_VIDEO:
					switch (Minor) {
						case 0:
							return 13;
						case 1:
							return 14;
						case 2:
							return 15;
						case 3:
							return 16;
						case 4:
							return 17;
						case 5:
							return 18;
						case 6:
							return 19;
						case 7:
							return 20;
						case 8:
							return 21;
						case 9:
							return 22;
						case 10:
							return 23;
						case 11:
							return 24;
						case 12:
							return 25;
						case 13:
							return 26;
						case 14:
							return 27;
						case 15:
							return 28;
						case 16:
							return 29;
						case 18:
							return 30;
					}
					break;
				case MAJOR_PERIPHERAL:
					switch (Minor & 0xF) {
						case 0:
							return 31;
						case 1:
							return 32;
						case 2:
							return 33;
						case 3:
							return 34;
						case 4:
							return 35;
					}
					break;
				case MAJOR_IMAGING:
					if ((Minor & MINOR_IMAGING_DISPLAY) != 0) {
						return 36;
					}
					if ((Minor & MINOR_IMAGING_CAMERA) != 0) {
						return 37;
					}
					if ((Minor & MINOR_IMAGING_SCANNER) != 0) {
						return 38;
					}
					if ((Minor & MINOR_IMAGING_PRINTER) != 0) {
						return 39;
					}
					break;
			}
			return 0;
		}

        private static global::System.Resources.ResourceManager ResourceManager(bool UseSmall) {
            if (UseSmall) {
                if (ReferenceEquals(ResourceManager_SMALL, null)) {
                    global::System.Reflection.Assembly thisAssembly = global::System.Reflection.Assembly.GetExecutingAssembly();
                    ResourceManager_SMALL = new global::System.Resources.ResourceManager("BlueDorvidorGC.CDevice_SMALL", thisAssembly);
                }
                return ResourceManager_SMALL;
            }
            if (ReferenceEquals(ResourceManager_LARGE, null)) {
                global::System.Reflection.Assembly thisAssembly = global::System.Reflection.Assembly.GetExecutingAssembly();
                ResourceManager_LARGE = new global::System.Resources.ResourceManager("BlueDorvidorGC.CDevice_LARGE", thisAssembly);
            }
            return ResourceManager_LARGE;
        }
    }
}
