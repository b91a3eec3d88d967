using System;

namespace VLMagneticEngine.Common
{
    /// <summary>
    /// One T per process, made on first use.
    /// </summary>
    public static class Singleton<T> where T : new()
    {
        private static readonly Lazy<T> instance = new Lazy<T>(() => new T());

        public static T Instance
        {
            get
            {
                return instance.Value;
            }
        }
    }
}
