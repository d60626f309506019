/*
 * Holds three parts. Picnic is a lazily created host component whose destruction runs callbacks
 * registered by key. Global_Value and Global_Value_Manager keep a process-wide list of keyed
 * values, where every handle with the same key shares one entry. testInterface draws on-screen
 * controls for Time.timeScale. Scene-only values are cleared through Picnic: creating one
 * registers a cleanup callback, and when the Picnic object is destroyed, such as when its scene is
 * unloaded, that callback drops every scene-only entry.
 */
using UnityEngine;
using System.Collections.Generic;

public class Picnic : MonoBehaviour
{
    public delegate void Del_SceneEnd();
    public class SceneEndMethiod_Infor
    {
        public string Key = string.Empty;
        public Del_SceneEnd method;
        public SceneEndMethiod_Infor(string _Key, Del_SceneEnd _method)
        {
            this.Key = _Key;
            this.method = _method;
        }
    }
    // ------------------------------
    private static Picnic h_My;
    /// <summary>
    /// If the host has been destroyed it compares as null, and a new one is made on its own
    /// GameObject.
    /// </summary>
    public static Picnic My
    {
        get
        {
            if (h_My == null)
                selfCreate(null);
            return h_My;
        }
    }
    //-------------------------------

    public static List<SceneEndMethiod_Infor> EndMethodList = new List<SceneEndMethiod_Infor>();
    /// <summary>
    /// Callbacks run in registration order, then the list is replaced, so each registration fires
    /// at most once. Add_EndMethod must register again for the next host.
    /// </summary>
    void OnDestroy()
    {
        foreach (SceneEndMethiod_Infor oneInfor in EndMethodList)
            oneInfor.method();

        EndMethodList = new List<SceneEndMethiod_Infor>();
    }
    /// <summary>
    /// Reading My first ensures a host exists whose destruction will run the method. A key already
    /// in the list is ignored and keeps its first method.
    /// </summary>
    public static void Add_EndMethod(string _key, Del_SceneEnd _method)
    {
        Picnic temp = My;
        foreach (SceneEndMethiod_Infor oneInfor in EndMethodList)
        {
            if (oneInfor.Key == _key)
                return;
        }

        SceneEndMethiod_Infor newInfor = new SceneEndMethiod_Infor(_key, _method);
        EndMethodList.Add(newInfor);
    }

    /// <summary>
    /// Adds Picnic to the given object, or to a new "Picnic" object, and makes it the instance My
    /// returns, even when another already exists.
    /// </summary>
    public static void selfCreate(GameObject _myObject)
    {
        if (_myObject == null)
            _myObject = new GameObject("Picnic");

        h_My = _myObject.AddComponent<Picnic>();
    }

    public class DI
    {
        public static void EndMethod_to_Screen(float _height)
        {
            GUI.Label(new Rect(0f, _height, Screen.width, Screen.height), EndMethod_to_String());
        }

        /// <summary>
        /// Returns the header followed by each registered key on its own line.
        /// </summary>
        public static string EndMethod_to_String()
        {
            string result = "End Method List : ";

            for (int sLoop = 0; sLoop < Picnic.EndMethodList.Count; sLoop ++)
            {
                SceneEndMethiod_Infor one = Picnic.EndMethodList[sLoop];
                result += string.Format("\n{0}", one.Key);
            }
            return result;
        }
    }
}

namespace ZENRIVAN
{
    /// <summary>
    /// A typed handle onto a shared entry in Global_Value_Manager.Datas; reading or writing Data
    /// changes the entry seen by every handle with the same key.
    /// </summary>
    public class Global_Value<T>
    {
        public class Data_One<T1>:Global_Value_Manager.Data_One_Marker
        {
            public string Key; public bool isScene;
            public T1 Data = default(T1);
            
            public Data_One(string _Key, T1 _Data, bool _isScene) {
                this.Key = _Key;
                this.Data = _Data;
                this.isScene = _isScene;
            }


            public bool IsScene() { return this.isScene; }
            public string toDebugString(int _no)
            {
                // For example, entry 2 with key "hp", data 10 and the scene flag gives a new line,
                // a tab, "2. hp : 10", two tabs and "(Scene Only)".
                return string.Format("\n\t{0}. {1} : {2}\t\t({3})", _no, this.Key, this.Data, this.isScene ? "Scene Only" : "Static");
            }


            public string getKey()
            {
                return this.Key;
            }
        }
        // --------------------
        Data_One<T> h_Data;
        public T Data { get { return h_Data.Data; } set { h_Data.Data = value; } }

        private object BaseValue_at_Create;

        /// <summary>
        /// The delegate supplies the first value only when no entry with this key exists; otherwise
        /// both it and _isSceneOnly are ignored.
        /// </summary>
        public Global_Value(string _key, bool _isSceneOnly, Global_Value_Manager.Del_createValue createValue)
        {
            Creator(_key, _isSceneOnly, createValue);
        }
        public Global_Value(string _key, bool _isSceneOnly)
        {
            Creator(_key, _isSceneOnly, get_Default_Value);
        }
        /// <summary>
        /// _baseValue must be a T, because the manager casts it when creating the entry.
        /// </summary>
        public Global_Value(bool _isSceneOnly, string _key, object _baseValue)
        {
            BaseValue_at_Create = _baseValue;
            Creator(_key, _isSceneOnly, get_base_Value);
        }
        
        /// <summary>
        /// The cast throws InvalidCastException when the key already holds another type. If the
        /// creator stops, h_Data stays null and Data throws NullReferenceException.
        /// </summary>
        void Creator(string _key, bool _isSceneOnly, Global_Value_Manager.Del_createValue createValue)
        {
            this.h_Data = (Data_One<T>)Global_Value_Manager.get_Global_Pointer_Absolute<T>(_key, _isSceneOnly, createValue);
        }
        object get_Default_Value(out bool isStop)
        {
            isStop = false;
            return default(T);
        }
        object get_base_Value(out bool isStop)
        {
            isStop = false;
            return BaseValue_at_Create;
        }
    }

    public class Global_Value_Manager
    {
        public delegate object Del_createValue(out bool isStop);
        // ------------------
        public interface Data_One_Marker
        {
            string toDebugString(int _no);
            bool IsScene();
            string getKey();
        }

        public static List<Data_One_Marker> Datas = new List<Data_One_Marker>();
        /// <summary>
        /// An existing key is returned at once, keeping the scene flag it was created with and
        /// registering no cleanup. Only a newly created scene-only entry registers the end-of-scene
        /// callback.
        /// </summary>
        public static Data_One_Marker get_Global_Pointer_Absolute<T>(string _key, bool _isSceneOnly, Del_createValue createValue )
        {
            Data_One_Marker result = null;
            for (int one = 0; one < Datas.Count; one++)
            {
                Data_One_Marker oneData = Datas[one];
                if (oneData.getKey() == _key)
                {
                    return oneData;
                }
            }

            if (result == null)
            {
                // 데이터가 없음으로, 기본값을 받아오기 위해 delegate를 쏜다!
                bool isStop = false;
                // On isStop, nothing is stored and null is returned, so a later call with the same
                // key calls the creator again.
                object newValue = createValue(out isStop);
                if (isStop)
                    return null;
                else
                {
                    Global_Value<T>.Data_One<T> temp = new Global_Value<T>.Data_One<T>(_key, (T)newValue, _isSceneOnly);
                    Datas.Add(temp);
                    result = temp;
                }
            }

            // Add_EndMethod skips the fixed key when it is already registered, so this adds at
            // most one callback per Picnic host.
            if (_isSceneOnly)
                EndScene.Reg_EndScene();

            return result;
        }

        class EndScene
        {
            static string Key = "Global_Value_EndScene";
            public static void Reg_EndScene()
            {
                Picnic.Add_EndMethod(Key, Scene_EndMethod);
            }

            public static void Scene_EndMethod()
            {
                // Walks backward so removals do not shift unchecked entries; values stored without
                // the scene flag stay.
                for (int oneInt = Datas.Count - 1; oneInt > -1; oneInt--)
                {
                    Data_One_Marker one = Datas[oneInt];
                    if (one.IsScene())
                        Datas.RemoveAt(oneInt);
                }
            }
        }

        public class Debug
        {
            /// <summary>
            /// GUI.Label only works inside OnGUI, so this must be called from there.
            /// </summary>
            public static void toScreen(float _height)
            {
                GUI.Label(new Rect(0f, _height, Screen.width, Screen.height),
                    getString());
            }
            
			public static string getString()
			{
				string result = string.Format("Global Values : {0}", Global_Value_Manager.Datas.Count);

                if(Global_Value_Manager.Datas == null || Global_Value_Manager.Datas.Count == 0)
                {
                    return result;
                }

				for (int one = 0; one < Global_Value_Manager.Datas.Count; one++)
				{
					Global_Value_Manager.Data_One_Marker oneData = Global_Value_Manager.Datas [one];
					string oneLog = oneData.toDebugString (one);
					result += oneLog;
				}

				return result;
			}
        }

    }

    public class testInterface
    {
        /// <summary>
        /// The toggle's state is kept here, so it persists between frames and is shared by every
        /// caller.
        /// </summary>
        static bool TimeScale__is1x = false;

        /// <summary>
        /// Draws the current scale and a toggle. 210 px to their right, it draws either the general
        /// 0.1x to 5x buttons or the 1x to 2.0x steps. Call from OnGUI.
        /// </summary>
        public static void TimeScale(float _baseLeft, float _baseTop)
        {

            TimeScale__baseInfor(_baseLeft, _baseTop);

            if (TimeScale__is1x)
                TimeScale__1xes(_baseLeft + 210f, _baseTop);
            else
                TimeScale__genericInfor(_baseLeft + 210f, _baseTop);
        }
        static void TimeScale__baseInfor(float _baseLeft, float _baseTop)
        {
            GUI.Label(new Rect(_baseLeft, _baseTop, 100f, 30f), string.Format("TimeScale : {0}", Time.timeScale));
            TimeScale__is1x = GUI.Toggle(new Rect(_baseLeft + 105f, _baseTop, 100f, 30f), TimeScale__is1x, "select 1x : ");
        }
        /// <summary>
        /// Buttons are 30 px wide and placed 35 px apart; a click sets Time.timeScale directly.
        /// </summary>
        static void TimeScale__genericInfor(float _baseLeft, float _baseTop)
        {
            if (GUI.Button(new Rect(_baseLeft + 0f, _baseTop, 30f, 30f), "0.1x"))
                Time.timeScale = 0.1f;
            if (GUI.Button(new Rect(_baseLeft + 35f, _baseTop, 30f, 30f), "0.5x"))
                Time.timeScale = 0.5f;
            if (GUI.Button(new Rect(_baseLeft + 70f, _baseTop, 30f, 30f), "1x"))
                Time.timeScale = 1f;
            if (GUI.Button(new Rect(_baseLeft + 105f, _baseTop, 30f, 30f), "2x"))
                Time.timeScale = 2f;
            if (GUI.Button(new Rect(_baseLeft + 140f, _baseTop, 30f, 30f), "3x"))
                Time.timeScale = 3f;
            if (GUI.Button(new Rect(_baseLeft + 175f, _baseTop, 30f, 30f), "4x"))
                Time.timeScale = 4f;
            if (GUI.Button(new Rect(_baseLeft + 210f, _baseTop, 30f, 30f), "5x"))
                Time.timeScale = 5f;

        }
        static void TimeScale__1xes(float _baseLeft, float _baseTop)
        {
            if (GUI.Button(new Rect(_baseLeft + 0f, _baseTop, 30f, 30f), "1x"))
                Time.timeScale = 1f;
            if (GUI.Button(new Rect(_baseLeft + 35f, _baseTop, 30f, 30f), "1.1x"))
                Time.timeScale = 1.1f;
            if (GUI.Button(new Rect(_baseLeft + 70f, _baseTop, 30f, 30f), "1.2x"))
                Time.timeScale = 1.2f;
            if (GUI.Button(new Rect(_baseLeft + 105f, _baseTop, 30f, 30f), "1.3x"))
                Time.timeScale = 1.3f;
            if (GUI.Button(new Rect(_baseLeft + 140f, _baseTop, 30f, 30f), "1.4x"))
                Time.timeScale = 1.4f;
            if (GUI.Button(new Rect(_baseLeft + 175f, _baseTop, 30f, 30f), "1.5x"))
                Time.timeScale = 1.5f;
            if (GUI.Button(new Rect(_baseLeft + 210f, _baseTop, 30f, 30f), "1.6x"))
                Time.timeScale = 1.6f;
            if (GUI.Button(new Rect(_baseLeft + 245f, _baseTop, 30f, 30f), "1.7x"))
                Time.timeScale = 1.7f;
            if (GUI.Button(new Rect(_baseLeft + 280f, _baseTop, 30f, 30f), "1.8x"))
                Time.timeScale = 1.8f;
            if (GUI.Button(new Rect(_baseLeft + 315f, _baseTop, 30f, 30f), "1.9x"))
                Time.timeScale = 1.9f;
            if (GUI.Button(new Rect(_baseLeft + 350f, _baseTop, 30f, 30f), "2.0x"))
                Time.timeScale = 2.0f;
        }
    }
}
