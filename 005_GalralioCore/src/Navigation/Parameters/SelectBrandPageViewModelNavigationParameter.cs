/*
 * Carries the brand list, the selected brands and optional settings for brand selection, all fixed
 * at construction.
 */
using Galralio.Core.Models.Dto.Client;
using Galralio.Core.ViewModels.Common.Filters;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Galralio.Core.Navigation.Parameters
{
    public class SelectBrandPageViewModelNavigationParameter : INavigationParameter
    {
        /// <summary>
        /// Every argument after the first two defaults to null: the async callback that receives a
        /// ConstantModelDto array and returns a bool, the three-state exclude flag, the set of
        /// available brand ids and the brand filter item view model.
        /// </summary>
        public SelectBrandPageViewModelNavigationParameter(
            ConstantModelDto[] brands,
            ConstantModelDto[] selectedBrands,
            Func<ConstantModelDto[], Task<bool>> callbackFunc = null,
            bool? isBrandsExclude = null,
            HashSet<int> availableBrands = null,
            BrandFilterItemViewModel brandFilterItemViewModel = null)
        {
            Brands = brands;
            SelectedBrands = selectedBrands;
            CallbackFunc = callbackFunc;
            AvailableBrands = availableBrands;
            IsBrandsExclude = isBrandsExclude;
            BrandFilterItemViewModel = brandFilterItemViewModel;
        }

        public ConstantModelDto[] SelectedBrands { get; }

        public ConstantModelDto[] Brands { get; }

        public Func<ConstantModelDto[], Task<bool>> CallbackFunc { get; }

        public HashSet<int> AvailableBrands { get; }

        public bool? IsBrandsExclude { get; }

        public BrandFilterItemViewModel BrandFilterItemViewModel { get; }
    }
}
