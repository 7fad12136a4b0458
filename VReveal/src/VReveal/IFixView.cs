/*
 * Contract of three methods, each receiving a FixConfig; Update also receives MediaInfo.
 */
using DraneNia.Core;

namespace VReveal
{
    public interface IFixView
    {
        void Apply(FixConfig config);
        void Update(FixConfig config, MediaInfo streamInfo);
        void ResetAll(FixConfig config);
    }
}
