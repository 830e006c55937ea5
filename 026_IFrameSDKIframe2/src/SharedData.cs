/*
 * Holds named values in five string-keyed tables, one each for int, long, string, object and bool,
 * which callers read and write through paired Get/Set methods. Every accessor locks on the
 * instance, so calls from different threads run one at a time. A getter returns the caller's
 * default when the key is absent, and a setter adds the key or overwrites its value. The object
 * table is excluded from XML serialization, so only the other four tables round-trip through an
 * XmlSerializer. ToString dumps every entry as text, and Clone builds a new instance by replaying
 * each entry through the setters.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Text;

namespace IFrameSDK.Iframe2
{
	public class SharedData
	{
		/// <summary>
		/// Each table is a public field, so outside code can also reach it directly without taking
		/// the instance lock that the accessors use.
		/// </summary>
		public SerializableDictionary<String,int>intDictionary;
        public SerializableDictionary<string, long> int64Dictionary;
		public SerializableDictionary<String,string>stringDictionary;
		/// <summary>
		/// XmlIgnore keeps this table out of XML output, so its entries do not survive a serialize
		/// and deserialize round trip.
		/// </summary>
		[XmlIgnore]
		public SerializableDictionary<String,Object>objectDictionary;
		public SerializableDictionary<String,bool>boolDictionary;

		/// <summary>
		/// Creating all five tables up front lets every accessor, ToString and Clone use them
		/// without null checks.
		/// </summary>
		public SharedData()
		{
			intDictionary=new SerializableDictionary<string, int>();
            int64Dictionary = new SerializableDictionary<string, long>();
			stringDictionary=new SerializableDictionary<string, string>();
			objectDictionary=new SerializableDictionary<string, object>();
			boolDictionary=new SerializableDictionary<string, bool>();
		}

		public int GetInt(String key)
		{
			// A missing key gives 0 here; use the two-argument overload when 0 is also a
			// meaningful stored value.
			return GetInt(key,0);
		}
		public int GetInt(String key,int iDefaultValue)
		{
			int Result=iDefaultValue;
            // The ContainsKey test and the read happen under one lock, so a setter on another
            // thread cannot change the entry between them.
            lock(this)
            {
            if(intDictionary.ContainsKey(key))
            {
                Result=intDictionary[key];
            }
            }
			return Result;
		}
        public long GetInt64(string key)
        {
            return GetInt64(key, 0);
        }
        public long GetInt64(string key, long iDefaultValue)
        {
            var result = iDefaultValue;
            lock (this)
            {
                if (int64Dictionary.ContainsKey(key))
                {
                    result = int64Dictionary[key];
                }
            }
            return result;
        }
		public bool GetBool(String key)
		{
			return GetBool(key,false);
		}
		public bool GetBool(String key,bool bDefaultValue)
		{
			bool Result=bDefaultValue;
            lock(this)
            {
            if(boolDictionary.ContainsKey(key))
            {
                Result=boolDictionary[key];
            }
            }
			return Result;
		}
		public void SetInt(String key,int val)
		{
            lock(this)
            {
            // The check and the write sit under one lock, which makes this an add-or-overwrite.
            // For example, SetInt("a",1) then SetInt("a",2) leaves a single entry, and GetInt("a")
            // returns 2.
            if(intDictionary.ContainsKey(key))
            {
                intDictionary[key]=val;
            }
            else
            {
                intDictionary.Add(key,val);
            }
            }

		}

        public void SetInt64(string key, long val)
        {
            lock (this)
            {
                if (int64Dictionary.ContainsKey(key))
                {
                    int64Dictionary[key] = val;
                }
                else
                {
                    int64Dictionary.Add(key, val);
                }
            }
        }

		public void SetBool(String key,bool val)
		{
            lock(this)
            {
            if(boolDictionary.ContainsKey(key))
            {
                boolDictionary[key]=val;
            }
            else
            {
                boolDictionary.Add(key,val);
            }
            }
		}
		public String GetString(String key)
		{
			return GetString(key,"");
		}
		public String GetString(String key,string sDefaultValue)
		{
			string Result=sDefaultValue;
            lock (this)
            {
                if (stringDictionary.ContainsKey(key))
                {
                    Result=stringDictionary[key];
                }
            }
			return Result;
		}
		public void SetString(String key,String val)
		{
			lock(this)
			{
				if(stringDictionary.ContainsKey(key))
				{
					stringDictionary[key]=val;
				}
				else
				{
					stringDictionary.Add(key,val);
				}
			}
		}
		public Object GetObject(String key)
		{
			// A missing key returns null, the same result as a key whose stored value is null.
			return GetObject(key,null);
		}
		public Object GetObject(String key,Object DefaultValue)
		{
			object Result=DefaultValue;
            lock(this)
            {
            if(objectDictionary.ContainsKey(key))
            {
                Result=objectDictionary[key];
            }
            }
			return Result;
		}
		public void SetObject(String key,Object val)
		{
            lock(this)
            {
            if(objectDictionary.ContainsKey(key))
            {
                objectDictionary[key]=val;
            }
            else
            {
                objectDictionary.Add(key,val);
            }
            }
		}

		/// <summary>
		/// Builds one "key = value" line per entry, grouped by table in the order string, int,
		/// long, object, bool. For example, an int entry count=3 gives "count = 3". Within a table,
		/// lines follow the dictionary's key enumeration order.
		/// </summary>
		public override string ToString()
		{
			string sResult="";

			Dictionary<string, string>.KeyCollection keyColStr = stringDictionary.Keys;
			foreach (String key in keyColStr) 
			{
				sResult+=key+" = "+stringDictionary[key]+"\n";
			}
			Dictionary<string, int>.KeyCollection keyColInt= intDictionary.Keys;
			foreach (String key in keyColInt) 
			{
				sResult+=key+" = "+intDictionary[key].ToString()+"\n";
			}

            Dictionary<string, long>.KeyCollection keyColInt64 = int64Dictionary.Keys;
            foreach (String key in keyColInt64)
            {
                sResult += key + " = " + int64Dictionary[key].ToString() + "\n";
            }

			Dictionary<string, object>.KeyCollection keyColObj = objectDictionary.Keys;
			foreach (String key in keyColObj) 
			{
				// The null-conditional call lets a null object value print as "key = " instead of
				// throwing.
				sResult+=key+" = "+objectDictionary[key]?.ToString()+"\n";
			}

			Dictionary<string, bool>.KeyCollection keyColBool = boolDictionary.Keys;
			foreach (String key in keyColBool) 
			{
				// Bool values print as True or False.
				sResult+=key+" = "+boolDictionary[key].ToString()+"\n";
			}



			return sResult;
		}
		/// <summary>
		/// Reads each key from toClone through its getters and writes it into a fresh instance
		/// through the setters, so every table ends up with the same keys and values. Object
		/// entries copy only the reference, so both instances share those objects.
		/// </summary>
		public static SharedData Clone(SharedData toClone)
		{
			SharedData Result=new SharedData();
			
			Dictionary<string, string>.KeyCollection keyColStr = toClone.stringDictionary.Keys;
			foreach (String key in keyColStr) 
			{
				Result.SetString(key,toClone.GetString(key));
			}
			Dictionary<string, object>.KeyCollection keyColObj = toClone.objectDictionary.Keys;
			foreach (String key in keyColObj) 
			{
				Result.SetObject(key,toClone.GetObject(key));
			}
			Dictionary<string, bool>.KeyCollection keyColBool = toClone.boolDictionary.Keys;
			foreach (String key in keyColBool) 
			{
				Result.SetBool(key,toClone.GetBool(key));
			}
			Dictionary<string, int>.KeyCollection keyColInt = toClone.intDictionary.Keys;
			foreach (String key in keyColInt) 
			{
				Result.SetInt(key,toClone.GetInt(key));
			}

            // The tables are independent, so the order of these copy loops does not change the
            // result.
            Dictionary<string, long>.KeyCollection keyColInt64 = toClone.int64Dictionary.Keys;
            foreach (String key in keyColInt64)
            {
                Result.SetInt64(key, toClone.GetInt64(key));
            }


			return Result;
		}
	}
}
