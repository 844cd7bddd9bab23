// Stand-in for the engine's Android bridge (AndroidJavaClass) and the ad mediator's two Java
// classes that src/ names: org.roid.sharp.ILBridge (getMediaFlag answers 1; mediaLoadConfirmVideo
// plays a rewarded video to the end, then calls org.roid.vms.media.VideoLoader's rewardFunction on
// the object named rewardObject, active or not, with rewardId). Prints "[android] <class>.<method>(<args>)".
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaClass
    {
        const string Loader = "org.roid.vms.media.VideoLoader.";
        static readonly Dictionary<string, object> statics = new Dictionary<string, object>();
        readonly string className;

        public AndroidJavaClass(string className) { this.className = className; }

        public void SetStatic<T>(string fieldName, T value) => statics[className + "." + fieldName] = value;

        public void CallStatic(string methodName, params object[] args)
        {
            Console.WriteLine("[android] " + className + "." + methodName + "(" + string.Join(", ", args.Select(a => a is bool b ? (b ? "true" : "false") : a)) + ")");
            if (className == "org.roid.sharp.ILBridge" && methodName == "mediaLoadConfirmVideo")
                Engine.SceneObjects().FirstOrDefault(o => o.name == (string)statics[Loader + "rewardObject"])
                    ?.SendMessage((string)statics[Loader + "rewardFunction"], statics[Loader + "rewardId"]);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            CallStatic(methodName, args);
            return methodName == "getMediaFlag" ? (T)Convert.ChangeType(1, typeof(T)) : default;
        }
    }
}
