// Stand-in for Unity's WebCamTexture: the phone's camera, a device; it says when it plays or stops.
using System;

namespace UnityEngine
{
    public class WebCamTexture : Texture
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; Console.WriteLine("[device camera] plays"); }
        public void Stop() { isPlaying = false; Console.WriteLine("[device camera] stops"); }
    }
}
