// Stand-in for the maker's licence library (namespace LocalAuth), which is not to be had.
// It always refuses: no licence state is ever read as permitted, no request code is made and
// no time-limit code is accepted. Nothing in it can be set to make it pass.
namespace LocalAuth
{
    public class LocalAuth
    {
        /// <summary>Error code returned for every call: use is not permitted.</summary>
        public const int NotPermitted = -1;

        /// <summary>Error code returned by RegistOT: the code is not valid.</summary>
        public const int InvalidCode = 101;

        /// <summary>
        /// Reads the licence state of system <paramref name="sysNo"/>. Always refuses: returns
        /// neither 0 (permitted) nor -500 (outside the period), with no option bits and no period.
        /// </summary>
        public int ReadOT(int sysNo, out uint option, out int startYmd, out int endYmd)
        {
            option = 0;
            startYmd = 0;
            endYmd = 0;
            return NotPermitted;
        }

        /// <summary>Makes no request code: the code is empty.</summary>
        public int MakeRequest(uint sysNo, out string requestCode)
        {
            requestCode = string.Empty;
            return NotPermitted;
        }

        /// <summary>Registers nothing: every code is refused as not valid.</summary>
        public int RegistOT(string code)
        {
            return InvalidCode;
        }
    }
}
