/*
 * Static conversions between the mode names "A" and "B" and the Mode enum; the private
 * constructors keep both classes from being instantiated.
 */
namespace AppMainPlatform
{
    public sealed class MeasResult
    {
        #region 定数
        public sealed class Name
        {
            public const string ModeA = "A";
            public const string ModeB = "B";

            private Name() { }
        }

        public enum Mode
        {
            A,
            B
        }
        #endregion

        #region 関数
        private MeasResult() { }

        /// <summary>
        /// Matching is exact and case-sensitive; an unknown name or null falls to default, returns
        /// false and leaves mode as the caller passed it.
        /// </summary>
        public static bool NameToMode(string name, ref Mode mode)
        {
            switch (name)
            {
                case Name.ModeA:
                    mode = Mode.A;
                    break;
                case Name.ModeB:
                    mode = Mode.B;
                    break;
                default:
                    return false;
            }

            return true;
        }

        public static string ModeToName(Mode mode)
        {
            // A Mode value outside A and B, such as one cast from an integer, matches no case and
            // yields the empty string.
            string name = string.Empty;

            switch (mode)
            {
                case Mode.A:
                    name = Name.ModeA;
                    break;
                case Mode.B:
                    name = Name.ModeB;
                    break;
            }

            return name;
        }
        #endregion
    }
}
