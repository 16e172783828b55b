// Stand-in for Unity's WebCamTexture: the phone's camera, a device; it says when it plays or stops.
using System;

namespace UnityEngine
{
    public class WebCamTexture : Texture
    {
        public void Play() { Console.WriteLine("[device camera] plays"); }
        public void Stop() { Console.WriteLine("[device camera] stops"); }
    }
}
