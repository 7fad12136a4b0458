/*
 * Control that shows one NewsItem's title, date and description. On every resize it sizes the
 * description label to fit the current width and sets its own height to match.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AldeZo.model;


namespace AldeZo.view
{
    public partial class NewsItemControll : UserControl
    {
        public NewsItemControll(NewsItem itemModel)
        {
            this.InitializeComponent();
            lblTitle.Text = itemModel.Title;
            lblDate.Text = itemModel.Date;
            lblDescription.Text = itemModel.Description;
        }

        private void NewsItemControll_Resize(object sender, EventArgs e)
        {
            RepairSize();
        }


        /// <summary>
        /// Asks the description label for its preferred size at the control's width, then sets the
        /// control's height. A 13-pixel title, 13-pixel date and 52-pixel description give
        /// 13+13+52+10 = 88.
        /// </summary>
        private void RepairSize()
        {
            Size stringSize = lblDescription.Size;
            stringSize.Width = this.Width;
            Size newLabelSize = lblDescription.GetPreferredSize(stringSize); ;
            
            lblDescription.Size = newLabelSize;
            int totalHeight = lblTitle.Height + lblDate.Height + newLabelSize.Height + 10;
            // Setting Height can raise Resize again, but the second pass computes the same height.
            this.Height = totalHeight;
        }

    }
}
