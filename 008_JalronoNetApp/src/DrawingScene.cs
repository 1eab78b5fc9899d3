/*
 * Base for scenes that live inside a ViewCtrl. Each scene is identified there by a unique name.
 * Every view operation first writes that name into the view variable sName and then runs a script
 * whose name ends in _2D or _3D, chosen by Is3D. Subclasses supply Update and Clear, and Visible
 * and RemoveScene are shared by all of them.
 */
using System;

namespace Jalrono.Net.App
{
    using CLUViz.Net;

    public abstract class DrawingScene
    {
        protected DrawingScene()
        {
            Is3D = true;
            m_bVisible = true;
            m_sName = "Unnamed scene";
            m_xBoundingVolume = new BoundingVolume();
        }

        /// <summary>
        /// Derives Is3D from the scene type. A type ending in "_3D" (case-sensitive) gives a 3D
        /// scene; anything else gives a 2D one.
        /// </summary>
        protected DrawingScene(ViewCtrl xViewCtrl, string sSceneType) : this(xViewCtrl, sSceneType, sSceneType.EndsWith("_3D"))
        {
        }

        protected DrawingScene(ViewCtrl xViewCtrl, string sSceneType, bool bIs3D)
        {
            m_xViewCtrl = xViewCtrl;

            // Trying to create a "scene" object in view window view. sScene type should be unique.
            m_sName = "sc" + sSceneType + "_" + Guid.NewGuid();
            // The name is written before the create script runs, so the script can read it. For
            // example, type CircleScene_2D yields scCircleScene_2D_ followed by a fresh GUID.
            m_xViewCtrl.SetVarString("sName", m_sName);
            m_xViewCtrl.ExecScript("create" + sSceneType);

            // initialize parameters member lists
            m_xBoundingVolume = new BoundingVolume();

            Is3D      = bIs3D;
            m_bVisible = true;
        }

        protected BoundingVolume m_xBoundingVolume;
        protected string m_sName; 
        protected ViewCtrl m_xViewCtrl; 
        protected bool m_bVisible; 
        
        public String Name => m_sName;
        public bool Is3D { get; private set; }
        
        public bool Visible
        {
            get => m_bVisible;
            // Each set sends the flag to the view as 1 or 0, even when the value has not changed.
            set
            {
                m_bVisible = value;
                m_xViewCtrl.SetVarString("sName", m_sName);
                m_xViewCtrl.SetVarNumber("iShow", m_bVisible ? 1 : 0);
                if (!Is3D) m_xViewCtrl.ExecScript("showScene_2D"); 
                else m_xViewCtrl.ExecScript("showScene_3D"); 
            } 
        }

        public BoundingVolume BoundingVol => m_xBoundingVolume;

        public void Update()
        {
            Update(true);
        }

        public abstract void Update(bool bExec);

        public abstract void Clear(bool bUpdate = false);

        public void RemoveScene()
        {
            m_xViewCtrl.SetVarString("sName", m_sName);
            m_xViewCtrl.ExecScript(Is3D ? "removeScene_3D" : "removeScene_2D");
        }
    }   
}
