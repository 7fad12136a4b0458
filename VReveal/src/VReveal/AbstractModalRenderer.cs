/*
 * Runs a processing job behind a modal progress dialog. The constructor gets the dialog from the
 * subclass hook, and the dialog supplies the processing object. Render asks the subclass for
 * items, queues them on that object, shows the dialog over the owner, and calls the subclass back
 * only if the dialog closes with OK.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using DraneNia.Processing;

namespace VReveal
{
    [Serializable]
    public abstract class AbstractModalRenderer
    {
        public event EventHandler EnabledChanged;

        protected Form owner;
        protected AbstractModalProgressForm progressForm;

        /// <summary>
        /// Reads through the progress form, so CreateProgressForm must assign ProcessVideo or every
        /// use here fails.
        /// </summary>
        protected AbstractProcessVideo processVideo { get { return progressForm.ProcessVideo; } }

        protected AbstractModalRenderer()
        {
        }

        public AbstractModalRenderer(Form owner)
        {
            this.owner = owner;
            // A virtual call made before the derived constructor body runs, so subclass fields set
            // there are still unassigned inside CreateProgressForm.
            this.progressForm = CreateProgressForm();
        }

        public virtual void Render()
        {
            // Returns without queuing anything while a run is still in progress.
            if (processVideo.Busy())
            {
                return;
            }

            List<ProcessVideoItem> videoItems = CreateVideoItems();
            if (videoItems == null)
            {
                return;
            }

            foreach (var videoItem in videoItems)
            {
                // Each item must really be a RenderVideoItem, or the cast throws
                // InvalidCastException.
                processVideo.Items.Add((RenderVideoItem)videoItem);
            }

            // An empty list shows no dialog.
            if (processVideo.Items.Count > 0)
            {
                if (progressForm.ShowDialog(owner) == DialogResult.OK)
                {
                    OnProgressFormOk();
                }
            }
        }

        protected abstract AbstractModalProgressForm CreateProgressForm();
        protected abstract List<ProcessVideoItem> CreateVideoItems();
        protected abstract void OnProgressFormOk();
    }
}
