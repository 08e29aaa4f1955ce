using System;
using System.Drawing;

namespace MILELOR.Util.Mouse
{
    /// <summary>
    /// マウスジェスチャー認識クラス。
    /// Start で開始し、Moving で渡された座標からストロークの並びを Value に記録し、End で終了する。
    /// </summary>
    public class MouseGesture
    {
        /// <summary>
        /// 記録したストローク
        /// </summary>
        private GestureDirectionList _value = new GestureDirectionList();
        /// <summary>
        /// 直前の標本点（Start 直後は未設定）
        /// </summary>
        private Point? _lastPoint;
        /// <summary>
        /// 続けて同じ向きになった標本の向きと数
        /// </summary>
        private Direction _runDirection = Direction.None;
        /// <summary>
        /// Number of samples in a row that pointed in _runDirection; a turn resets it to 1.
        /// </summary>
        private int _runCount;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MouseGesture()
        {
            // Defaults: a sample every 10 pixels, only the four axis directions, one sample makes
            // a stroke, and repeats of the same stroke are merged.
            Interval = 10;
            Slant = false;
            Strict = 1;
            Duplicate = false;
        }

        /// <summary>
        /// 標本を取る間隔（直前の標本点からこの距離以上動いた時に向きを判定する）
        /// </summary>
        public int Interval { get; set; }
        /// <summary>
        /// 斜めのストロークを認めるか（false なら上下左右のみ）
        /// </summary>
        public bool Slant { get; set; }
        /// <summary>
        /// 一つのストロークと認めるのに必要な、同じ向きの標本の連続数
        /// </summary>
        public int Strict { get; set; }
        /// <summary>
        /// 同じ向きのストロークを続けて記録するか
        /// </summary>
        public bool Duplicate { get; set; }
        /// <summary>
        /// ジェスチャー中か
        /// </summary>
        public bool InGesture { get; private set; }
        /// <summary>
        /// 記録したストローク
        /// </summary>
        public GestureDirectionList Value
        {
            get { return _value; }
        }

        /// <summary>
        /// ジェスチャーを開始する
        /// </summary>
        public void Start()
        {
            _value.Clear();
            // With no last point, the first Moving after Start only sets the origin, so the jump
            // from where the previous gesture ended is never read as a stroke.
            _lastPoint = null;
            _runDirection = Direction.None;
            _runCount = 0;
            InGesture = true;
        }

        /// <summary>
        /// マウスの移動を記録する
        /// </summary>
        /// <param name="point">マウスの位置</param>
        public void Moving(Point point)
        {
            if (!InGesture) return;
            if (_lastPoint == null)
            {
                _lastPoint = point;
                return;
            }
            int dx = point.X - _lastPoint.Value.X;
            int dy = point.Y - _lastPoint.Value.Y;
            // Moves shorter than Interval leave _lastPoint where it was, so small steps add up
            // until the total reaches Interval; dx 3, dy 4 gives 5, which passes an Interval of 5.
            if (Math.Sqrt(dx * dx + dy * dy) < Interval) return;
            _lastPoint = point;

            Direction direction = GetDirection(dx, dy);
            if (direction == _runDirection)
            {
                _runCount++;
            }
            else
            {
                _runDirection = direction;
                _runCount = 1;
            }
            // 同じ向きの標本が Strict 個続いた時に一度だけストロークとして記録する
            if (_runCount != Math.Max(Strict, 1)) return;
            // A run in another direction too short to record does not separate two equal strokes,
            // so up, two samples right, up gives "↑" when Duplicate is false.
            if (!Duplicate && _value.Count > 0 && _value[_value.Count - 1] == direction) return;
            _value.Add(direction);
        }

        /// <summary>
        /// ジェスチャーを終了する（記録したストロークは次の Start まで残る）
        /// </summary>
        public void End()
        {
            InGesture = false;
        }

        /// <summary>
        /// 記録したストロークを矢印で返す
        /// </summary>
        public override string ToString()
        {
            return _value.ToString();
        }

        /// <summary>
        /// 移動量から向きを求める（画面座標なので y が増えると下）
        /// </summary>
        private Direction GetDirection(int dx, int dy)
        {
            // dy is negated because screen y grows downward, so the angle runs counterclockwise
            // from the right with up at 90.
            double angle = Math.Atan2(-dy, dx) * 180 / Math.PI;
            if (angle < 0) angle += 360;
            if (!Slant)
            {
                // Four 90-degree sectors centred on the axes; exactly 45 falls to Top and exactly
                // 315 to Right.
                if (angle < 45 || angle >= 315) return Direction.Right;
                if (angle < 135) return Direction.Top;
                if (angle < 225) return Direction.Left;
                return Direction.Bottom;
            }
            Direction[] directions = { Direction.Right, Direction.TopRight, Direction.Top, Direction.TopLeft,
                                       Direction.Left, Direction.BottomLeft, Direction.Bottom, Direction.BottomRight };
            // Adding 22.5 centres each 45-degree sector on its direction, e.g. 44 gives
            // floor(66.5/45)=1, TopRight, and 350 gives 8 % 8 = 0, Right; the array must stay in
            // counterclockwise order.
            return directions[(int)Math.Floor((angle + 22.5) / 45) % 8];
        }
    }
}
