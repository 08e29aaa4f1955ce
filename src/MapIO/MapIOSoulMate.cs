/*
 * Wraps one soul-mate link from the SoulLinkMap model for the MapIO layer: it keeps the manager,
 * the owning soul and the source SoulMate, and copies the link's type, power and message. The
 * target soul is not copied but looked up as the manager's own MapIOSoul. The constructor stores
 * the manager before loading, and LoadFromBaseSoulMate can be called again later to refresh the
 * cached values from a SoulMate.
 */
using System;

using SoulLinkMap;

namespace MapIO
{
    public class MapIOSoulMate
    {
        private MapIOManager _manager;
        private MapIOSoul _parentSoul;
        private SoulMate _baseSoulMate;

        private MapIOSoul _soul;
        private SoulMateTypes _soulMateType;
        private int _power;
        private String _message;

        public MapIOSoulMate(MapIOManager manager, MapIOSoul parentSoul, SoulMate baseSoulMate)
        {
            _manager = manager;
            _parentSoul = parentSoul;
            _baseSoulMate = baseSoulMate;
            LoadFromBaseSoulMate(baseSoulMate);
        }

        public MapIOSoul Soul
        {
            get
            {
                return _soul;
            }
        }
        public SoulMateTypes SoulMateType
        {
            get
            {
                return _soulMateType;
            }
        }
        public int Power
        {
            get
            {
                return _power;
            }
        }
        public String Message
        {
            get
            {
                return _message;
            }
        }

        /// <summary>
        /// Replaces all four cached values from the given link; _parentSoul and _baseSoulMate keep
        /// the values set by the constructor.
        /// </summary>
        public void LoadFromBaseSoulMate(SoulMate baseSoulMate)
        {
            // Looks the target up by its UniqueID in the manager's Souls, so _manager must already
            // be assigned, which is why the constructor sets it before calling this.
            _soul = _manager.Souls[baseSoulMate.Soul.UniqueID];
            _soulMateType = baseSoulMate.SoulMateType;
            _power = baseSoulMate.Power;
            _message = baseSoulMate.Message;
        }
    }
}
