/*
 * Holds shared constants with no state or methods: pi, two tolerances, and small integer codes for
 * status, yes/no answers and other choices.
 */
namespace EvnoDor
{
	public static class Global
	{
		#region Constants

		public const double PI = 3.141592653589793;
		public const double DTOL = 1E-4;
		/// <summary>
		/// INACTIVE, UNDEFINED and ACTIVE are -1, 0, 1.
		/// </summary>
		public const int INACTIVE = -1;
		public const int UNDEFINED = 0;
		public const int ACTIVE = 1;
		public const int PRISBM = 1;
		public const int TRUSS = 3;
		public const int FUSE = 8;
		public const int DISPLAY = 0;
		public const int PRINTER = 1;
		/// <summary>
		/// ERR equals NO at -1, and OK equals YES at +1, so a value alone cannot tell these codes
		/// apart.
		/// </summary>
		public const int ERR = -1;
		public const int OK = +1;
		public const int YES = +1;
		public const int NO = -1;
		public const double TOL = 1E-8;

		#endregion
	}
}
