/*
 * Draws 2D text labels without a vertex buffer. Update flattens the label list into position and
 * colour tensors plus a string list, sets font variables, and runs setTextObject_2D when bExec is
 * true. The two ToString helpers turn alignment enums into lowercase words and throw on any other
 * value.
 */
using System;
using System.Collections.Generic;

namespace Jalrono.Net.App
{
    using CLUViz.Net;

    public class Scene_Texts : DrawingScene
    {
        public Scene_Texts(ViewCtrl xViewCtrl) 
            : base(xViewCtrl, "TextScene_2D", false)
        {
            // Defaults are centred Arial at size 24, wrap width 2048 and full opacity.
            FontHAlignment           = ETextHAlignment.Center;
            FontVAlignment           = ETextVAlignment.Center;
            FontName                 = "Arial";
            FontSize                 = 24;
            FontWordWrapWidth        = 2048;
            FontAlpha                = 1.0f;

            m_aTextList              = new List<Text2D>();
        }

        public string FontName { get; set; }
        public float FontAlpha { get; set; }
        public float FontSize { get; set; }
        public ETextHAlignment FontHAlignment { get; set; }
        public ETextVAlignment FontVAlignment { get; set; }
        public int FontWordWrapWidth { get; set; }

        public override void Clear(bool bUpdate = false)
        {
            m_aTextList.Clear();
            if (bUpdate) Update();
        }

        public override void Update(bool bExec = true)
        {
            try
            {
                // An empty list runs clearTextScene_2D, not the clearScene_2D used by the other 2D
                // scenes.
                if (m_aTextList.Count == 0)
                {
                    m_xViewCtrl.SetVarString("sName", m_sName);
                    m_xViewCtrl.ExecScript("clearTextScene_2D");        
                    return; // nothing to draw
                }
            
                // Tensor shapes are [count, 2] for positions and [count, 4] for colours, matching
                // the row-major flat arrays filled below.
                var lPosListTensorSize = new int[] { m_aTextList.Count, 2 };
                var lTextColListTensorSize = new[] { m_aTextList.Count, 4 };
                var lPosList = new double[2 * m_aTextList.Count];
                var lTextColList = new double[4 * m_aTextList.Count];
                var lStringList = new string[m_aTextList.Count];
                // Row i starts at index 2i for positions and 4i for colours. The third label (i =
                // 2) writes X,Y at 4 and 5 and its colour X,Y,Z,W at 8 to 11.
                for (var i = 0; i < m_aTextList.Count; i++)
                {
                    lStringList[i] = m_aTextList[i].Text;
                    lPosList[i * 2 + 0] = m_aTextList[i].Pnt.X;
                    lPosList[i * 2 + 1] = m_aTextList[i].Pnt.Y;
                    lTextColList[i * 4 + 0] = m_aTextList[i].Color.X;
                    lTextColList[i * 4 + 1] = m_aTextList[i].Color.Y;
                    lTextColList[i * 4 + 2] = m_aTextList[i].Color.Z;
                    lTextColList[i * 4 + 3] = m_aTextList[i].Color.W;
                }

                // Colours, positions and strings are built in the same label order, so index i in
                // each refers to the same label.
                m_xViewCtrl.SetVarTensor("lTextColList", lTextColListTensorSize, lTextColList);
                m_xViewCtrl.SetVarTensor("lTextPosList", lPosListTensorSize, lPosList);
                m_xViewCtrl.SetVarStringList("lStringList", lStringList);
            
                m_xViewCtrl.SetVarString("sTextFont",  FontName);
                m_xViewCtrl.SetVarNumber("fTextSize",  FontSize);
                // The view receives alignment as words such as center or left, not enum numbers.
                m_xViewCtrl.SetVarString("sTextHAlign", ToString(FontHAlignment));
                m_xViewCtrl.SetVarString("sTextVAlign", ToString(FontVAlignment));
                m_xViewCtrl.SetVarNumber("fAlpha", FontAlpha);
                m_xViewCtrl.SetVarNumber("iTextWordWrapWidth", FontWordWrapWidth);

                m_xViewCtrl.SetVarString("sName", m_sName);
                // Unlike the other scenes, nothing is deleted afterwards, since no buffer was
                // created.
                if (bExec)
                {
                    m_xViewCtrl.ExecScript("setTextObject_2D");
                }
            }
            catch (Exception ex)
            {
                // Wraps any failure, keeping the original exception as the inner one.
                throw new Exception("Error drawing line strip", ex);
            }
        }

        public void Add(Text2D xText,  bool bUpdate = false)
        {
            m_aTextList.Add(xText);
            if (bUpdate) Update();
        }

        public void Add(string sText, Vector2D vPos, Vector3D vColor,  bool bUpdate = false)
        {
            var xText   = new Text2D();
            xText.Pnt   = vPos;
            xText.Text  = sText;
            // The Vector3D colour gets its alpha fixed at 1.
            xText.Color = new Vector4D(vColor.X, vColor.Y, vColor.Z, 1.0f);
            Add(xText, bUpdate);
        }

        public void Add(Text2D[] aTextList,  bool bUpdate = false)
        {
            m_aTextList.AddRange(aTextList);
            if (bUpdate) Update();
        }

        /// <summary>
        /// Maps a horizontal alignment to its lowercase word. Any value outside Center, Left and
        /// Right throws.
        /// </summary>
        private string ToString(ETextHAlignment eTextAlign)
        {
            switch (eTextAlign)
            {
                case ETextHAlignment.Center:
                    return "center";
                case ETextHAlignment.Left:
                    return "left";
                case ETextHAlignment.Right:
                    return "right";
                default:
                    throw new Exception("Unknown H-alignment enum value");
            }
        }

        /// <summary>
        /// Maps a vertical alignment to center, bottom or top. Any other value throws.
        /// </summary>
        private string ToString(ETextVAlignment eTextAlign)
        {
            switch (eTextAlign)
            {
                case ETextVAlignment.Center:
                    return "center";
                case ETextVAlignment.Bottom:
                    return "bottom";
                case ETextVAlignment.Top:
                    return "top";
                default:
                    throw new Exception("Unknown V-alignment enum value");
            }
        }
        
        private readonly List<Text2D> m_aTextList;
    }
}
