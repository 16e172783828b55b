using UnityEngine;

namespace KubePlayer
{
    /// <summary>A scene of its own for LoginGoggle: the text the sign-in's answer fills.</summary>
    public static class GoogleSignInScene
    {
        [Setup]
        static void Register()
        {
            Engine.RegisterScene("GoogleSignIn", () =>
            {
                Kit.Camera();
                GameObject canvas = Kit.Ui("Canvas");
                Kit.Add<LoginGoggle>(Kit.Obj("LoginGoggle"), "_text", Kit.Text("Values", canvas.transform));
            });
        }
    }
}
