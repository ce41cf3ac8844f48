/*
 * Attaches custom painting to controls as they appear anywhere under a watched container.
 * UseCustomRendering hands the container to a ControlPopulationObserver, whose added and removed
 * events drive the two handlers here. Each check box reported gets a CustomCheckBoxRenderer,
 * recorded in a list and a map so that a control reported twice still gets only one renderer.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Dortatro.MultiSelector
{
    public class ControlBehavourManager
    {
        private ControlPopulationObserver controlPopulationObserver = 
            new ControlPopulationObserver();

        private List<Control> customDrawnControls =
            new List<Control>();

        private Dictionary<Control, ICustomRender> customDrawnControlRendererMap =
            new Dictionary<Control, ICustomRender>();

        public ControlBehavourManager()
        {
            // Subscribed in the constructor, before any container is watched, so the ControlAdded
            // events raised during the first scan of a container are received.
            controlPopulationObserver.ControlAdded += new EventHandler<ControlEventArgs>(ControlPopulationObserver_ControlAdded);
            controlPopulationObserver.ControlRemoved += new EventHandler<ControlEventArgs>(ControlPopulationObserver_ControlRemoved);
        }

        public void UseCustomRendering(Control control)
        {
            this.controlPopulationObserver.WatchControlPopulationFor(control);
        }

        void ControlPopulationObserver_ControlAdded(object sender, ControlEventArgs e)
        {
            if (!customDrawnControls.Contains(e.Control))
            {
                ICustomRender customRenderer = null;

                // Only check boxes get a renderer; other controls are ignored and not recorded.
                if (e.Control is CheckBox)
                {
                    customRenderer = new CustomCheckBoxRenderer();
                }

                if (customRenderer != null)
                {
                    customDrawnControls.Add(e.Control);
                    // Dictionary.Add throws on a repeated key; the list check above keeps that
                    // from happening.
                    customDrawnControlRendererMap.Add(e.Control, customRenderer);

                    // Initialize hooks the control's window so its paint messages go to the
                    // renderer.
                    customRenderer.Initialize(e.Control);
                }
            }
        }

        void ControlPopulationObserver_ControlRemoved(object sender, ControlEventArgs e)
        {
            if (customDrawnControls.Contains(e.Control))
            {
                customDrawnControls.Remove(e.Control);
                customDrawnControlRendererMap.Remove(e.Control);
            }
        }
    }
}
