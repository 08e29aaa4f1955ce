/*
 * Holds one link from a soul to a related soul: the soul it points to, the kind of link, a
 * strength that defaults to 1, and an optional message. Clone works through Assign. The custom
 * ISerializable code writes the four fields by name and reads them back by the same names.
 */
using System;

namespace SoulLinkMap
{
	#region SoulMate
	/// <summary>
	/// ソウルの関連一覧情報
	/// </summary>
	[Serializable]
	public class SoulMate : ICloneable, System.Runtime.Serialization.ISerializable
	{
		#region フィールド(SoulMate)

		/// <summary>
		/// 関連付けされているソウル
		/// </summary>
		protected SoulOfGraphics _soul;

		/// <summary>
		/// このソウルと既に関連付けされているソウル属性
		/// </summary>
		protected SoulMateTypes _soulMateType;


		/// <summary>
		/// 繋がりの力
		/// </summary>
		protected int _power;


		/// <summary>
		/// 関連メッセージ情報
		/// </summary>
		protected string _message;

		#endregion

		#region コンストラクタ(SoulMate)

		/// <summary>
		/// 既定のコンストラクタ
		/// </summary>
		public SoulMate()
		{
			_soul = null;
			// With no arguments the link has no soul and the type OTHERS. This constructor and the
			// two shorter ones below all start Power at 1.
			_soulMateType = SoulMateTypes.OTHERS;
			_power = 1;
			_message = null;
		}

		/// <summary>
		/// SoulMateを構築します
		/// </summary>
		public SoulMate(SoulOfGraphics soul, SoulMateTypes soulMateType)
		{
			_soul = soul;
			_soulMateType = soulMateType;
			_power = 1;
			_message = null;
		}

		/// <summary>
		/// SoulMateを構築します
		/// </summary>
		public SoulMate(SoulOfGraphics soul, SoulMateTypes soulMateType, int power)
		{
			_soul = soul;
			_soulMateType = soulMateType;
			_power = power;
			_message = null;
		}

		/// <summary>
		/// SoulMateを構築します
		/// </summary>
		public SoulMate(SoulOfGraphics soul, SoulMateTypes soulMateType, int power, string message)
		{
			_soul = soul;
			_soulMateType = soulMateType;
			_power = power;
			_message = message;
		}
		#endregion

		#region SoulMateプロパティ

		/// <summary>
		/// 関連付けされているソウル
		/// </summary>
		public SoulOfGraphics Soul
		{
			// Soul has no setter, so it is set only by a constructor, by Assign or by
			// deserialization.
			get { return _soul; }
		}

		/// <summary>
		/// 関連ソウル属性
		/// </summary>
		public SoulMateTypes SoulMateType
		{
			get { return _soulMateType; }
			set { _soulMateType = value; }
		}

		/// <summary>
		/// 繋がりの力
		/// </summary>
		public int Power
		{
			get { return _power; }
			set { _power = value; }
		}

		/// <summary>
		/// メッセージ情報
		/// </summary>
		public string Message
		{
			get { return _message; }
			set { _message = value; }
		}

		#endregion

		#region SoulMateメソッド

		/// <summary>
		/// 他のオブジェクトにこのオブジェクトの内容を移します
		/// </summary>
		/// <param name="target">他のオブジェクト</param>
		public void Assign(SoulMate target)
		{
			// Copies all four fields into target. The soul is copied as a reference, so source and
			// target point at the same SoulOfGraphics.
			target._soul = _soul;
			target._soulMateType = _soulMateType;
			target._power = _power;
			target._message = _message;
		}

		#endregion

		#region ICloneable メンバ

		/// <summary>
		/// 自身のクローンを生成します
		/// </summary>
		/// <returns>自身のクローン</returns>
		public object Clone()
		{
			// The clone shares its Soul with the original, but it can change its type, power and
			// message without affecting the original.
			SoulMate clone = new SoulMate();
			this.Assign(clone);

			return clone;
		}

		#endregion

		#region ISerializable メンバ

		/// <summary>
		/// シリアライズ用コンストラクタ
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		public SoulMate(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			_soul = (SoulOfGraphics)info.GetValue("_soul", typeof(SoulOfGraphics));
			_soulMateType = (SoulMateTypes)info.GetValue("_soulMateType", typeof(SoulMateTypes));
			_power = (int)info.GetValue("_power", typeof(int));
			// _message is optional in stored data. If GetValue fails, the exception is swallowed
			// and the field keeps its default null, so data written without a message still loads.
			// The other three keys have no fallback, and a missing one makes the load fail.
			try
			{
				_message = (string)info.GetValue("_message", typeof(string));
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// シリアライズ用の情報取得メソッド
		/// </summary>
		/// <param name="info">シリアライズオブジェクトの情報</param>
		/// <param name="context">シリアライズのストリーム元</param>
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
		public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			// These key names must match the ones the deserialization constructor reads. The
			// referenced soul goes into the same graph through its own GetObjectData.
			info.AddValue("_soul", _soul);
			info.AddValue("_soulMateType", _soulMateType);
			info.AddValue("_power", _power);
			info.AddValue("_message", _message);
		}

		#endregion

	}
	#endregion //SoulMate

}
