/// <summary>
/// Global settings and identifiers: layout sizes and timings as constants, physics values and
/// feature flags as static fields that can change at run time, and integer ids for buttons, panels,
/// purchase types and dialogs.
/// </summary>
public class Var {

		public static bool VIDEO_ENABLED = false;
		public static bool DEBUG_MODE = false;
        //1080 * 1920
        public const int UI_WIDTH = 1080;
        public const int UI_HEIGHT = 1920;
        /// <summary>
        /// 1080 / 14.4 and 1920 / 25.6 are both 75, so this size keeps the same aspect ratio as the
        /// UI resolution.
        /// </summary>
        public const float DEV_WIDTH = 14.4f;
        public const float DEV_HEIGHT = 25.6f;

        public const float BOY_Y = 100;
        /// <summary>
        /// The in, stay and out timings add up to 1.1.
        /// </summary>
        public const float TIME_BOY_IN = 0.3f;
        public const float TIME_BOY_STAY = 0.6f;
        public const float TIME_BOY_OUT = 0.2f;


        public const float TIME_CAMERA_DELAY = 0.2f;
        public const float TIME_CAMERA_MOVE = 0.3f;
        public const float TIME_PLANE_MOVE = 0.2f;

        public static bool FIXED_HEIGHT = true;


        public const float XX_GALAXYY = 400;
        public const float YY_GALAXYY = 1000;

        public static float VY_MAX = 27.7f;
		/// <summary>
		/// Being static fields rather than constants, these physics values can be tuned at run
		/// time.
		/// </summary>
		public static float GRAVITY = -45f;
		public static float XX_ADJUST = 1100;
		public static float YY_ADJUST = 1900;


        //DIALOG
        public const int PANEL_PURCHASE = 100;
        public const int PANEL_REBORN = 101;
        public const int PANEL_RATING = 102;


        public const int BUTTON_ID_PLAY = 10;
        public const int BUTTON_ID_MOREGAMES = 11;
        public const int BUTTON_ID_MUSIC = 12;
        public const int BUTTON_ID_SOUND = 13;
        public const int BUTTON_ID_BACK = 14;
        public const int BUTTON_ID_RESUME = 15;
        public const int BUTTON_ID_HELP = 16;
        public const int BUTTON_ID_SHOP = 17;
        public const int BUTTON_ID_PRE = 18;
        public const int BUTTON_ID_NEXT = 19;

        public const int BUTTON_ID_ADSFREE = 21;

        public const int BUTTON_ID_FREE_COIN = 27;
        public const int BUTTON_ID_RATE = 28;
        public const int BUTTON_ID_SHARE = 29;
        public const int BUTTON_ID_CameraChange = 30;
        public const int BUTTON_GAME_TOUCH_AREA = 100;

        public const int BUY_TYPE_COIN = 0;
        public const int BUY_TYPE_GOLD = 1;


        public const int DIALOG_GAMEOVER = 1;
}
