/*
 * The static constructor calls Initialize, which calls EmbeddedResourceLoader.EnsureInitialized.
 * Callers can use the empty EnsureInitialized or the constructor to make the runtime run that
 * static constructor before their own code continues.
 */
#region Imports


#endregion

namespace App.Startup
{
    internal partial class Bootstrapper
    {
        private static bool isInitialized;

		#region Methods

		/// <summary>
		/// Its body is empty, but calling it still makes the runtime run the static constructor
		/// first.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void EnsureInitialized()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Bootstrapper()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static Bootstrapper()
		{
			// The runtime runs this once, before the class's first instance or static member
			// access.
			Bootstrapper.Initialize();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void Initialize()
		{
			ResourceAssemblyLoading.EmbeddedResourceLoader.EnsureInitialized();
		}

		#endregion
    }
}
