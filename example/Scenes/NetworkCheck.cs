using UnityEngine;

namespace KubePlayer
{
    /// <summary>A scene of its own for the network check (ConnectionTest), which no game scene holds.</summary>
    public static class NetworkCheckScene
    {
        [Setup]
        static void Register()
        {
            Engine.RegisterScene("NetworkCheck", () =>
            {
                Kit.Camera();
                Kit.Obj("ConnectionTest").AddComponent(System.Type.GetType("ConnectionTest, Kube"));
            });
        }
    }
}
