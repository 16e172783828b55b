using UnityEngine;

namespace KubePlayer
{
    /// <summary>Build scene 0: the splash, whose script loads LoginScene.</summary>
    public static class SplashScene
    {
        [Setup]
        static void Register()
        {
            Engine.RegisterScene("Splash", () =>
            {
                Kit.Camera();
                Kit.Add<SplashScreenManager>(Kit.Obj("SplashScreenManager"));
            });
        }
    }
}
