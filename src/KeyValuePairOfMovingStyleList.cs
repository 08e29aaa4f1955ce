/*
 * Offers four movement constraints with Japanese labels meaning free, horizontal axis only,
 * vertical axis only and cannot move, mapped to MovingStyle values in that order.
 */
using System.Collections.Generic;

namespace SoulLinkMap
{
    public class KeyValuePairOfMovingStyleList : List<KeyValuePair<string, MovingStyle>>
    {
        public KeyValuePairOfMovingStyleList()
        {
            Add(new KeyValuePair<string, MovingStyle>("自由", MovingStyle.FREE));
            Add(new KeyValuePair<string, MovingStyle>("横軸方向のみ", MovingStyle.HORIZONTAL));
            Add(new KeyValuePair<string, MovingStyle>("縦軸方向のみ", MovingStyle.VERTICAL));
            Add(new KeyValuePair<string, MovingStyle>("移動不可", MovingStyle.CAN_NOT_MOVE));
        }
    }
}
