#region Using

using UnityEngine;

#endregion

namespace PathologicalGames
{
    /// <summary>
    /// Maintains the administration of Pools (SpawnPools more specifically) 
    /// </summary>
    public static class PoolManager
    {
        #region Public Properties
        /// <summary>
        /// A dictionary of all SpawnPools by name
        /// </summary>
        public static readonly SpawnPoolsDict Pools = new SpawnPoolsDict();
        #endregion     
    }

    /// <summary>
    /// Helpers that forward to the GameObject's active state.
    /// </summary>
    public static class PoolManagerUtils
    {
        #region GameObject Versions
        /// <summary>
        /// Sets the active state of the GameObject.
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="state"></param>
        internal static void SetActive(GameObject obj, bool state) { obj.SetActive(state); }

        /// <summary>
        /// Returns whether the GameObject is active in the hierarchy.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        internal static bool activeInHierarchy(GameObject obj) { return obj.activeInHierarchy; }
        #endregion      
    }
}
