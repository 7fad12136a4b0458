/*
 * Shows import progress on the shared progress form by handling an ImportManager's events for its
 * preparation, import, deletion and finish phases. Each Started handler resets the bar and sets
 * its Maximum for that phase: the item count for prepare and delete, and 100 for import, where the
 * bar is a percentage. Each Progress handler then advances the bar. Cancelling tells the manager
 * to stop before the base form handles the click.
 */
using System;
using System.Windows.Forms;

namespace VReveal
{
	public partial class ImportProgressForm : CommonProgressForm
	{
		private ImportManager _manager;

		public ImportProgressForm(Form owner, ImportManager manager)
			: base(owner)
		{
			InitializeComponent();
			InitializeImportManager(manager);
		}

		/// <summary>
		/// Keeps the manager so CancelClicked can stop it, and hooks one handler to each phase
		/// event.
		/// </summary>
		void InitializeImportManager(ImportManager manager)
		{
			_manager = manager;
			_manager.PrepareStarted += new PrepareProgressEventHandler(_manager_PrepareStarted);
			_manager.PrepareProgress += new PrepareProgressEventHandler(_manager_PrepareProgress);
			_manager.ImportStarted += new ImportProgressEventHandler(_manager_ImportStarted);
			_manager.ImportProgress += new ImportProgressEventHandler(_manager_ImportProgress);
			_manager.DeleteStarted += new PrepareProgressEventHandler(_manager_DeleteStarted);
			_manager.DeleteProgress += new PrepareProgressEventHandler(_manager_DeleteProgress);
			_manager.Finished += new ImportFinishedEventHandler(_manager_Finished);
		}

		/// <summary>
		/// Clears the bar and labels and starts processAnim before the base OnShown runs.
		/// </summary>
		protected override void OnShown(EventArgs e)
		{
			groupBox1.Text = Localization.useString("strLocPreparingImport");
			progressBarRender.Value = 0;
			labelRenderPercent.Text = "";
			labelRenderTime.Text = "";

			processAnim.Start();
			base.OnShown(e);
		}

		private void _manager_PrepareStarted(object sender, PrepareProgressEventArgs e)
		{
			progressBarRender.Value = 0;
			progressBarRender.Maximum = e.TotalCount;
			labelRenderPercent.Text = "0%";
			buttonCancelRendering.Enabled = true;
		}

		private void _manager_PrepareProgress(object sender, PrepareProgressEventArgs e)
		{
			// CurrentIndex is zero-based, so adding 1 counts the current item. For example, index
			// 4 of 20 gives 5, the bar value is 5, and (5*100.0)/20 shows 25%.
			int curCount = e.CurrentIndex + 1;

			progressBarRender.Value = curCount;

			int percent = (int)((curCount * 100.0) / e.TotalCount);
			labelRenderPercent.Text = percent.ToString() + "%";
		}

		private void _manager_ImportStarted(object sender, ImportProgressEventArgs e)
		{
			progressBarRender.Value = 0;
			progressBarRender.Maximum = 100;
			labelRenderPercent.Text = "";
			groupBox1.Text = Localization.useString("strLocImporting");
		}

		private void _manager_ImportProgress(object sender, ImportProgressEventArgs e)
		{
			int curCount = e.CurrentIndex + 1;
			// The bar tracks overall bytes rather than items, so 30 MB of 120 MB sets it to 25.
			// The percent label is reused for an item count such as 3/10, and the time label shows
			// the current video's name.
			int percent = (int)((e.BytesTransferred * 100.0) / e.TotalFileSize);

			progressBarRender.Value = percent;

			labelRenderPercent.Text = curCount.ToString() + "/" + e.TotalCount.ToString();
			labelRenderTime.Text = e.CurrentVideoName;
		}

		void _manager_DeleteStarted(object sender, PrepareProgressEventArgs e)
		{
			progressBarRender.Value = 0;
			progressBarRender.Maximum = e.TotalCount;
			labelRenderPercent.Text = "";
			labelRenderTime.Text = "";
			groupBox1.Text = Localization.useString("strLocDeleting");
		}

		private void _manager_DeleteProgress(object sender, PrepareProgressEventArgs e)
		{
			int curCount = e.CurrentIndex + 1;

			// Here the bar counts items against the Maximum that DeleteStarted set, and the label
			// shows the same count as a fraction.
			progressBarRender.Value = curCount;
			labelRenderPercent.Text = curCount.ToString() + "/" + e.TotalCount.ToString();
		}

		private void _manager_Finished(object sender, ImportFinishedEventArgs e)
		{
			// Fills the bar and blanks both labels once the manager reports it has finished.
			progressBarRender.Value = 100;
			progressBarRender.Maximum = 100;
			labelRenderPercent.Text = "";
			labelRenderTime.Text = "";
		}

		protected override void CancelClicked()
		{
			// The manager is told to stop before the base cancel handling runs.
			_manager.Stop();
			base.CancelClicked();
		}
	}
}
