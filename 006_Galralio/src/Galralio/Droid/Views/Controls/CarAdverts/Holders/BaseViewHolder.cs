/*
 * Serves as the common base for the holders that show data items: the adapter calls UpdateData
 * when binding a position and ResetData when the view is recycled. Each instance creates its own
 * logger for subclasses.
 */
using AndroidX.RecyclerView.Widget;
using Galralio.Core.Common.Logger;
using Galralio.Core.ViewModels.Search.Items;
using Serilog;
using AView = Android.Views.View;

namespace Galralio.Droid.Views.Controls.CarAdverts.Holders
{
    public abstract class BaseViewHolder : RecyclerView.ViewHolder
    {
        protected readonly ILogger _logger;

        public BaseViewHolder(AView view)
            : base(view)
        {
            _logger = Galralio.Core.Common.Logger.LoggerExtensions.Logger(this);
        }

        public abstract void UpdateData(ISearchResultItemViewModel item);

        public abstract void ResetData();
    }
}
