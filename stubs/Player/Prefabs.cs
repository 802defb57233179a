// The start's prefabs that the scripts load through Resources: a model for each monster kind under
// Models/ (child 0 the HP text, child 1 the coloured mesh, child 2 the ball count), and the effects
// under Effect/ and Bomb/, each with the component its user takes from it.
using System;
using System.Linq;
using UnityEngine;

namespace Player
{
    static class Prefabs
    {
        public static void Register()
        {
            foreach (ItemType kind in Enum.GetValues<ItemType>().Skip(1))
                Host.RegisterPrefab($"{UtilPath.MODELSPATH}/{(int)kind}_{kind}", () => Model(kind));
            Effect("Effect/RocketEffect", 1, typeof(Missile));
            Effect("Effect/IceBrickEffect", 1, typeof(IceMissile));
            Effect("Effect/Aim", 0.3f, typeof(AimAni));
            Effect("Effect/LaserBrickcol", 0.3f, typeof(LaserBrick));
            Effect("Effect/Lasercow", 0.3f, typeof(DelayHideGameObject));
            Effect("Effect/Lasercol", 0.3f, typeof(DelayHideGameObject));
            Effect("Effect/fx_Left", 0.3f, typeof(DelayHideGameObject));
            Effect("Effect/fx_Right", 0.3f, typeof(DelayHideGameObject));
            Effect("Effect/FlashBrick", 0.3f, typeof(LineRenderer));
            Effect("Effect/RocketBomb", 0.2f, typeof(ParticleSystem));
            Effect("Effect/IceRocketBomb", 0.2f, typeof(ParticleSystem));
            Effect("Bomb/Bomb", 0.5f, typeof(ParticleSystem));
            Effect("Bomb/bigBomb", 0.5f, typeof(ParticleSystem));
            Host.RegisterPrefab("Effect/Airship", () =>
            {
                var ship = new GameObject("Airship").AddComponent<PropAirShip>();
                (ship.maxX, ship.maxY, ship.maxZ) = (-3.13f, 0.34f, -3.85f);
                return ship.gameObject;
            });
        }

        static void Effect(string path, float height, Type component) => Host.RegisterPrefab(path, () =>
        {
            var go = new GameObject(path.Split('/')[1]);
            go.transform.position = new Vector3(0, height, 0);
            go.AddComponent(component);
            return go;
        });

        static GameObject Model(ItemType kind)
        {
            var go = new GameObject($"{(int)kind}_{kind}");
            go.tag = kind >= ItemType.leftBottomTriangle && kind <= ItemType.rightTopTriangle ? "Triangle"
                : kind == ItemType.gifBox || kind >= ItemType.allMapBomb && kind != ItemType.propIron ? "box" : "Untagged";
            go.AddComponent<BoxCollider>().size = new Vector3(0.26f, 0.4f, 0.26f);
            GameObject hp = Build.Child("hp", go.transform);
            hp.AddComponent<TextMesh>();
            hp.AddComponent<MeshRenderer>();
            GameObject mesh = Build.Child("mesh", go.transform);
            mesh.AddComponent<MeshRenderer>();
            mesh.AddComponent<FlickerBox>();
            if (kind == ItemType.flashBox) mesh.AddComponent<FlashEffectBrick>();
            GameObject count = Build.Child("count", go.transform);
            count.AddComponent<MeshRenderer>();
            int balls = kind == ItemType.addBallOne ? 1 : kind == ItemType.addBallTwo ? 2 : kind == ItemType.addBallThree ? 3 : 0;
            count.AddComponent<TextMesh>().text = balls.ToString();
            count.SetActive(balls > 0);
            if (kind == ItemType.rotateTower)
            {
                GameObject spin = Build.Child("8_sprotate", go.transform);
                spin.transform.localRotation = Quaternion.Euler(90, 0, 0);
                spin.AddComponent<WindMillRotation>().rotateType = WindMillRotation.RotateType.rotateFire;
                Build.Child("firePos", Build.Child("8_Mesh", spin.transform).transform).transform.localPosition = new Vector3(0, 0.2f, 0);
            }
            return go;
        }
    }
}
