namespace Galralio.Core.Models.Dto.Common
{
    /// <summary>
    /// Complectation Item
    /// </summary>
    public class ComplectationItem : BaseDto
    {
        /// <summary>
        /// Available values.
        /// </summary>
        public IBaseItem<int>[] AvailableValues { get; set; }
    }
}
