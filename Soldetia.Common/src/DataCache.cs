using System;
using System.Web;
using System.Web.Caching;

namespace Soldetia.Common
{
    /// <summary>
    /// 数据缓冲类
    /// </summary>
    public class DataCache
    {
        /// <summary>
        /// 取得缓存
        /// </summary>
        /// <param name="CacheKey"></param>
        /// <returns></returns>
        public static object GetCache(string CacheKey)
        {
            // HttpRuntime.Cache also works outside ASP.NET, so this is usable in a desktop
            // process. A missing or expired key gives null.
            System.Web.Caching.Cache objCache = HttpRuntime.Cache;
            return objCache[CacheKey];
        }

        /// <summary>
        /// 设置缓
        /// </summary>
        /// <param name="CacheKey"></param>
        /// <param name="objObject"></param>
        public static void SetCache(string CacheKey, object objObject)
        {
            System.Web.Caching.Cache objCache = HttpRuntime.Cache;            
            // Insert replaces any entry under the same key. A null value throws
            // ArgumentNullException. With no expiry, the entry stays until it is removed or
            // evicted.
            objCache.Insert(CacheKey, objObject);
        }
        /// <summary>
        /// 设置缓存
        /// </summary>
        /// <param name="CacheKey">键名</param>
        /// <param name="objObject">值</param>
        /// <param name="absoluteExpiration">绝对过期</param>
        /// <param name="slidingExpiration">滑动过期</param>
        public static void SetCache(string CacheKey, object objObject,DateTime absoluteExpiration,TimeSpan slidingExpiration)
        {
            System.Web.Caching.Cache objCache = HttpRuntime.Cache;            
            // Pass Cache.NoSlidingExpiration or Cache.NoAbsoluteExpiration for the policy not
            // wanted. Setting both throws ArgumentException.
            objCache.Insert(CacheKey, objObject,null, absoluteExpiration, slidingExpiration);    
        
        }
    }
}
