/*
 * Gives one lazily created instance per T through GetService. Lazy's default mode builds it at
 * most once across threads.
 */
using System;

namespace NemoFramework.Base
{
    /// <summary>
    /// 客户端服务基类，每个服务只有一个实例
    /// </summary>
    public class BaseService<T> where T : class, new()
    {
        private static readonly Lazy<T> instance = new Lazy<T>(() => new T());

        public static T GetService()
        {
            return instance.Value;
        }
    }
}
