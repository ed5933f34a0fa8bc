using System;

namespace MasonryWall.MWall
{
    /// <summary>
    /// Sealed implementation of Singleton pattern
    /// </summary>
    public class Singleton
    {
        public String _defaultPath;
        /// <summary>
        /// Protected constructor to enforce singleton
        /// </summary>
        protected Singleton()
        {
            // The path is read once, when the single instance is first built, so later changes to
            // the working directory do not affect it.
            _defaultPath = System.IO.Directory.GetCurrentDirectory();
        }

        /// <summary>
        /// Property to get the instance of singleton Creator
        /// Provides a global access to Singleton instance.
        /// </summary>
        public static Singleton Instance
        {
            get
            {
                return SingletonCreator.CreatorInstance;
            }
        }

        /// <summary>
        /// Inner private class to restrict instantiation of singleton
        /// </summary>
        private sealed class SingletonCreator
        {

            /// <summary>
            /// Static initialisation runs once per domain and is thread-safe, so only one instance
            /// is ever created without explicit locking.
            /// </summary>
            private static readonly Singleton _instance = new Singleton();

            /// <summary>
            /// Static accessor of private singleton instance 
            /// </summary>
            public static Singleton CreatorInstance
            {
                get
                {
                    return _instance;
                }
            }
        }


    }
}
