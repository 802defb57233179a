using System.Collections.Generic;
using UnityEngine;

public class ParticleColorTest : MonoBehaviour {

    public Dictionary<Mat, Material> mat_Dic = new Dictionary<Mat, Material>();
    public Material test_mat;
    public ParticleSystem particle;

    public Color color; 
    void Start()
    {


        Material[] mats = Resources.LoadAll<Material>("Materials/");

        for (int i = 0; i < mats.Length; i++)
        {
            string[] data = mats[i].name.Split('_');

            // Enum.Parse throws if a material's name prefix is not a Mat member, which ends the
            // loading loop.
            Mat mat = (Mat)System.Enum.Parse(typeof(Mat), data[0]);
            // Only the first material for each Mat is kept.
            if (!mat_Dic.ContainsKey(mat))
            {
                mat_Dic.Add(mat, mats[i]);
            }
        }
    }

    /// <summary>
    /// 挖空砖块改变挖空砖块的颜色
    /// </summary>
    /// <param name="max_Hp">最大hp</param>
    /// <param name="currentHp">当前血量</param>
    /// <param name="ration">血量划分比例</param>
    /// <returns></returns>
    public Mat SetColor(int max_Hp,int currentHp,float ration=0.2f )
    {
        // Red is also the result when no band matches, including currentHp above max_Hp. With
        // max_Hp 100 and ration 0.2: up to 20 is green, 21 to 40 blue, 41 to 60 yellow, 61 to 80
        // violet, and 81 to 100 red.
        Mat temp = Mat.red;

        /*血量保持放在最前面因为考虑到血量可能小于总血量的20%*/
        if (currentHp <= max_Hp * ration)
        {
            temp = Mat.green;
        }
        else if (currentHp > max_Hp * ration && currentHp <= max_Hp * ration * 2)
        {
            temp = Mat.blue;
        }
        else if (currentHp > max_Hp * ration * 2 && currentHp <= max_Hp * ration * 3)
        {
            temp = Mat.yellow;

        }
        else if (currentHp > max_Hp * ration * 3 && currentHp <= max_Hp * ration * 4)
        {
            temp = Mat.violet;
        }
        else if (currentHp > max_Hp *ration*4 && currentHp <= max_Hp  )
        {
            temp = Mat.red;
        }
        return temp;

    }

    void Update () {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            ChangeParticleColor(test_mat);
        }
    }

    /// <summary>
    /// 改变粒子的颜色
    /// </summary>
    /// <param name="mat"></param>
    void ChangeParticleColor(Material mat)
    {
        // particle.main is a struct view, but setting startColor on the copy still changes the
        // particle system. Play then restarts the particles.
        color = mat.color;
        var main = particle.main;
        main.startColor = color;
        particle.Play();
    }
}
