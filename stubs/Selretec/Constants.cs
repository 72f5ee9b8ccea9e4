// Stand-in for the maker's shared constants (Selretec.Constants). Written for this project.
namespace Selretec.Constants
{
    /// <summary>
    /// Shared constants.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// Counts and indexes 0, 1 and 2 (the first, second and third value of a reading).
        /// </summary>
        public const int COUNT_0 = 0;
        public const int COUNT_1 = 1;
        public const int COUNT_2 = 2;

        /// <summary>
        /// Ids of the display columns of the colour values (the program's ColorSpaceId):
        /// Lv 23, x 24, y 25, u' 26, v' 27, Tcp 28, duv 29, X 30, Y 31, Z 32, λd 33, Pe 35.
        /// </summary>
        public const int DISPLAY_COLUMN_COUNT_LV = 23;
        public const int DISPLAY_COLUMN_COUNT_VALUE1 = 24;
        public const int DISPLAY_COLUMN_COUNT_VALUE2 = 25;
        public const int DISPLAY_COLUMN_COUNT_VALUE4 = 26;
        public const int DISPLAY_COLUMN_COUNT_VALUE5 = 27;
        public const int DISPLAY_COLUMN_COUNT_VALUE6 = 28;
        public const int DISPLAY_COLUMN_COUNT_VALUE7 = 29;
        public const int DISPLAY_COLUMN_COUNT_VALUE8 = 30;
        public const int DISPLAY_COLUMN_COUNT_VALUE9 = 31;
        public const int DISPLAY_COLUMN_COUNT_VALUE10 = 32;
        public const int DISPLAY_COLUMN_COUNT_VALUE11 = 33;
        public const int DISPLAY_COLUMN_COUNT_VALUE13 = 35;
    }
}
