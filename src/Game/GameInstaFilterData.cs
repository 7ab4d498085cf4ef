/*
 * Describes one photo filter as a shader name plus a set of texture properties, and builds a
 * Material from it on demand. Callers register textures with AddTextureProperty before the first
 * GenerateFilterMaterial call. The first material built is cached and returned unchanged on later
 * calls, so textures added afterwards never reach it.
 */
using System.Collections.Generic;
using ZenmeNia;
using UnityEngine;

namespace Game
{
    public class GameInstaFilterData
    {
        private Material m_Material;
        public GameInstaFilterData(GameInstaFilterType fliterType, string shaderName)
        {
            this.FilterType = fliterType;
            this.ShaderName = shaderName;

            TexturePropertyDic = new Dictionary<string, string>();

        }

        public GameInstaFilterType FilterType { get; private set; }

        public string ShaderName { get; private set; }

        public Dictionary<string, string> TexturePropertyDic { get; private set; }

        public void AddTextureProperty(string propertyName, string textureAsstPath)
        {
            // A repeated property name is ignored, so the first texture path registered for it
            // wins.
            if (TexturePropertyDic.ContainsKey(propertyName))
            {
                return;
            }

            TexturePropertyDic.Add(propertyName, textureAsstPath);
        }


        public Material GenerateFilterMaterial()
        {
            if (m_Material != null)
            {
                return m_Material;
            }

            // Both failure paths return null without caching anything, so a later call tries
            // Shader.Find again.
            if (string.IsNullOrEmpty(ShaderName))
            {
                return null;
            }

            Shader targetShader = Shader.Find(ShaderName);
            if (targetShader == null)
            {
                return null;
            }

            m_Material = new Material(targetShader);

            TexturePropertyDic.ForEach((property,texturePath) =>
            {
                // Textures that Resources.Load cannot find are skipped, which leaves that property
                // unset on the material.
                Texture target = Resources.Load<Texture>(texturePath);
                if (target == null)
                {
                    return;
                }
                m_Material.SetTexture(property, target);
            });

            return m_Material;


        }
    }
}
