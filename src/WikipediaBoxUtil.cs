/*
 * Produces successive offsets along an outward square spiral around (0,0), one step per Next call,
 * 30 units horizontally and 20 vertically. The direction turns in the cycle Up, Right, Down, Left,
 * and the run length grows by one after every second turn. Initialize restarts the spiral.
 */
namespace SoulLinkMap
{
	/// <summary>
	/// ウィキペディア囲み記事の配置簡易ユーティリティクラスです。
	/// </summary>
	public class WikipediaBoxUtil
	{
		private const int MOVESIZE_HORIZONTAL = 30;
		private const int MOVESIZE_VERTICAL = 20;

		/// <summary>ページ座標型。</summary>
		public struct Coordinate
		{
			/// <summary>水平座標。</summary>
			public int X;
			/// <summary>垂直座標。</summary>
			public int Y;
		}

		/// <summary>移動方向型。</summary>
		public enum MoveVector
		{
			/// <summary>上。</summary>
			Up,
			/// <summary>右。</summary>
			Right,
			/// <summary>下。</summary>
			Down,
			/// <summary>左。</summary>
			Left
		}

		private MoveVector _moveVector;
		private Coordinate _coordinate;

		private int _moveCount;
		private int _maxMoveCount;
		private int _changeVectorCount;

		/// <summary>
		/// インスタンスを初期化します。
		/// </summary>
		public WikipediaBoxUtil()
		{
			this.Initialize();
		}

		/// <summary>
		/// 変数などを初期化します。
		/// </summary>
		public void Initialize()
		{
			_coordinate.X = 0;
			_coordinate.Y = 0;
			_moveVector = MoveVector.Up;
			_moveCount = 0;
			// Run length of the first leg; it grows as the spiral widens.
			_maxMoveCount = 1;
			_changeVectorCount = 0;
		}

		/// <summary>
		/// 次の場所を渦巻き状に見つけます。
		/// </summary>
		public Coordinate Next()
		{
			switch (_moveVector)
			{
			case MoveVector.Up:
				_coordinate.Y -= MOVESIZE_VERTICAL;
				break;
			case MoveVector.Right:
				_coordinate.X += MOVESIZE_HORIZONTAL;
				break;
			case MoveVector.Down:
				_coordinate.Y += MOVESIZE_VERTICAL;
				break;
			case MoveVector.Left:
				_coordinate.X -= MOVESIZE_HORIZONTAL;
				break;
			}

			_moveCount++;

			// After a full run the direction turns, and every second turn lengthens the run. From
			// (0,0) the calls give (0,-20), (30,-20), (30,0), (30,20), (0,20), (-30,20), then
			// three steps up.
			if (_moveCount == _maxMoveCount)
			{
				switch (_moveVector)
				{
				case MoveVector.Up:
					_moveVector = MoveVector.Right;
					break;
				case MoveVector.Right:
					_moveVector = MoveVector.Down;
					break;
				case MoveVector.Down:
					_moveVector = MoveVector.Left;
					break;
				case MoveVector.Left:
					_moveVector = MoveVector.Up;
					break;
				}
				_moveCount = 0;
				_changeVectorCount++;
				if (_changeVectorCount == 2)
				{
					_changeVectorCount = 0;
					_maxMoveCount++;
				}
			}
			return _coordinate;
		}
	}
}
