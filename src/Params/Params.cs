/*
 * Boxes typed values behind one abstract Params type so they can be passed around uniformly.
 * Factory picks an overload by argument type and returns the matching subclass. Each subclass
 * overrides only the getter for its own type, so calling any other getter throws
 * NotImplementedException.
 */
using UnityEngine;
using System;
namespace Params
{
	public abstract class Params//参数抽象
    {
        /// <summary>
        /// Every getter throws by default; each subclass opts in by overriding exactly one of them.
        /// </summary>
        public virtual int GetInt()
        {
            throw new NotImplementedException();
        }
		public virtual bool GetBool()
		{
			throw new NotImplementedException();
		}

		public virtual string GetString()
		{
			throw new NotImplementedException();
		}

        public virtual Vector3 GetVector3()
        {
            throw new NotImplementedException();
        }

        public virtual object Getobject()
        {
            throw new NotImplementedException();
        }

        public virtual Action GetDel()
        {
            throw new NotImplementedException();
        }

        public virtual Sprite GetSprite()
        {
            throw new NotImplementedException();
        }

    }
    public static class Factory        //参数的创建，工厂设计模式
    {
        public static Param_int Create(int t)
        {
            return new Param_int(t);
        }
        public static Param_bool Create(bool t)
        {
            return new Param_bool(t);
        }
        public static Param_string Create(string t)
        {
            return new Param_string(t);
        }
        public static Param_Vector3 Create(Vector3 t)
        {
            return new Param_Vector3(t);
        }
        /// <summary>
        /// Overload resolution picks the most specific Create, so only arguments with no closer
        /// overload land here; e.g. an int already boxed as object becomes Param_object, not
        /// Param_int.
        /// </summary>
        public static Param_object Create(object t)
        {
            return new Param_object(t);
        }
        public static Param_del Create(Action t)
        {
            return new Param_del(t);
        }
        public static Param_Sprite Create(Sprite t)
        {
            return new Param_Sprite(t);
        }
    }

    /// <summary>
    /// The value sits in a public field, so it can also be read or replaced directly, bypassing the
    /// typed getter.
    /// </summary>
    public class AbsParams<T> : Params//模板
    {
        public T mVal = default(T);
		public AbsParams(T i)
        {
            mVal = i;
        }
    }

    public class Param_int : AbsParams<int>
    {
        public Param_int(int t) : base(t)
        {

        }
        /// <summary>
        /// Example: Factory.Create(5).GetInt() returns 5, while Factory.Create(5).GetBool() throws.
        /// </summary>
        public override int GetInt()
        {
            return mVal;
        }
    }
		public class Param_bool : AbsParams<bool>
	    {
			public Param_bool(bool t) : base(t)
	        {

	        }
			public override bool GetBool()
	        {
				return mVal;
	        }
	    }

		public class Param_string : AbsParams<string>
    {
			public Param_string(string t) : base(t)
        {

        }
        public override string GetString()
        {
			return mVal;
        }
    }
	public class Param_Vector3 : AbsParams<Vector3>
	{
		public Param_Vector3 (Vector3 t) : base (t)
		{
			
		}

		public override Vector3 GetVector3 ()
		{
			return mVal;
		}
	}
	public class Param_object : AbsParams<object>
	{
		public Param_object (object t) : base (t)
		{

		}

		/// <summary>
		/// Returns the object as stored; the caller must cast it back.
		/// </summary>
		public override object Getobject ()
		{
			return mVal;
		}
	}
	public class Param_del : AbsParams<Action>
	{
		public Param_del (Action t) : base (t)
		{

		}

		/// <summary>
		/// Returns the stored delegate without invoking it.
		/// </summary>
		public override Action GetDel ()
		{
			return mVal;
		}
	}
    public class Param_Sprite : AbsParams<Sprite>
    {
        public Param_Sprite(Sprite t) : base(t)
        {

        }

        public override Sprite GetSprite()
        {
            return mVal;
        }
    }
}
