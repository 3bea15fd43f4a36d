// Stand-in for FMOD Studio: it plays nothing, but keeps every instance created, with its path,
// whether it is playing and the parameter values set on it.
using System.Collections.Generic;
using FMOD.Studio;

namespace FMOD.Studio
{
    public enum STOP_MODE { ALLOWFADEOUT }

    public class EventInstance
    {
        public string path;
        public bool isPlaying;
        public readonly Dictionary<string, float> parameters = new();

        public void start() => isPlaying = true;
        public void stop(STOP_MODE mode) => isPlaying = false;
        public void getParameter(string name, out ParameterInstance instance) => instance = new ParameterInstance { owner = this, name = name };
    }

    public class ParameterInstance
    {
        internal EventInstance owner;
        internal string name;

        public void setValue(float value) => owner.parameters[name] = value;
    }
}

namespace FMODUnity
{
    public static class RuntimeManager
    {
        public static readonly List<EventInstance> instances = new();

        public static EventInstance CreateInstance(string path)
        {
            instances.Add(new EventInstance { path = path });
            return instances[^1];
        }
    }
}
