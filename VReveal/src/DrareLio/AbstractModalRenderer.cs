/*
 * Base for a renderer that fills a progress form's video-processing queue and shows that form
 * modally. The constructor keeps the main form and asks the subclass for its progress form.
 * fixPlayer and desktopConfig are read through the main form, and processVideo through that
 * progress form. Render re-checks Enabled and quits when disabled or already busy. Otherwise it
 * appends the subclass's items, pauses the player, shows the dialog and calls OnProgressFormOk
 * only when the dialog closes with OK.
 */
using System;
using System.Collections.Generic;
using DraneNia.Processing;
using System.Windows.Forms;

namespace DrareLio
{
    [Serializable]
    public abstract class AbstractModalRenderer
    {
        protected MainForm mainForm;

        protected AbstractModalProgressForm progressForm;
        
        /// <summary>
        /// Set through SetEnabled, which also raises EnabledChanged.
        /// </summary>
        protected bool _enabled = false;
        protected FixPlayer fixPlayer
        {
            get
            {
                return mainForm.FixPlayer;
            }
        }
        protected DesktopConfig desktopConfig
        {
            get
            {
                return mainForm.DesktopConfig;
            }
        }

        protected AbstractProcessVideo processVideo
        {
            get
            {
                return progressForm.ProcessVideo;
            }
        }

        /// <summary>
        /// Called from the base constructor before the subclass constructor body has run, so
        /// implementations must not depend on the subclass's own fields being initialised.
        /// </summary>
        protected abstract AbstractModalProgressForm CreateProgressForm();

        /// <summary>
        /// create set of items to be used by a processVideo module
        /// </summary>
        /// <returns></returns>
        protected abstract List<ProcessVideoItem> CreateVideoItems();

        protected abstract void OnProgressFormOk();    

        public event System.EventHandler EnabledChanged;

        public bool Enabled
        {
            get
            {
                return _enabled;
            }
            set
            {
                SetEnabled(value);
            }
        }

        public AbstractModalRenderer(MainForm target)
        {
            mainForm = target;
            progressForm = CreateProgressForm();
        }

        protected void SetEnabled(bool value)
        {
            // The event is raised on every assignment, even when the value does not change.
            _enabled = value;
            if (EnabledChanged != null)
            {
                EnabledChanged(this, new EventArgs());
            }
        }

        public virtual void CheckAndSetEnabled()
        {
            // Enabled only while a media file is open and the shared ProcessVideo singleton is
            // missing or idle; the renderer's own queue is checked separately in Render.
            Enabled = (fixPlayer.player.Opened && ((ProcessVideo.Instance == null) || !ProcessVideo.Instance.Busy()));
        }

        public void Render()
        {
            // FIRST, double-check that the panorama tool is available:
            CheckAndSetEnabled();

            if (!_enabled) 
            {
                return;
            }

            if (processVideo.Busy())
            {
                return;
            }

            List<ProcessVideoItem> items = CreateVideoItems();
            if (items == null)
            {
                return;
            }
            // Items are appended to whatever the queue already holds; nothing is cleared here.
            foreach (ProcessVideoItem item in items)
            {
                processVideo.Items.Add(item);
            }
                            
            if (processVideo.Items.Count > 0)
            {
                // A failure to pause is ignored so the dialog still opens.
                try
                {
                    fixPlayer.Pause();
                }
                catch (Exception)
                {
                }
                if (progressForm.ShowDialog(mainForm) == DialogResult.OK)
                {
                    OnProgressFormOk();
                }
            }

        }
    }
}
