/*
 * Configures an evaluation backdrop: the title and review are fixed through constructors, while
 * the texts, flags and analytics type are set afterwards through settable properties.
 */
using System;
using Galralio.Core.Models.Dto;
using Galralio.Core.ViewModels.Support;

namespace Galralio.Core.Navigation.Parameters
{
    public class EvaluateBackdropPageNavigationParameter : INavigationParameter
    {
        /// <summary>
        /// The parameterless form supplies an empty title and a fresh ReviewDto, so Review is never
        /// null.
        /// </summary>
        public EvaluateBackdropPageNavigationParameter() : this(string.Empty, new ReviewDto())
        {
        }

        public EvaluateBackdropPageNavigationParameter(ReviewDto review)
            : this(string.Empty, review)
        {
        }

        public string Subtitle { get; set; } = string.Empty;

        /// <summary>
        /// UseRate and CheckCanEvaluate both start true, unlike FocusOnComment, which starts false
        /// until set.
        /// </summary>
        public bool UseRate { get; set; } = true;

        public string Placeholder { get; set; } = string.Empty;

        public string ButtonText { get; set; } = string.Empty;

        public string ErrorText { get; set; } = string.Empty;

        public bool CheckCanEvaluate { get; set; } = true;

        public string AnalyticsType { get; set; } = string.Empty;

        public EvaluateBackdropPageNavigationParameter(string title, ReviewDto review)
        {
            Title = title ?? string.Empty;
            // A null review throws ArgumentNullException here, while a null title becomes an empty
            // string.
            Review = review ?? throw new ArgumentNullException(nameof(review));
        }

        public string Title { get; }

        public ReviewDto Review { get; }

        public bool FocusOnComment { get; set; }
    }
}
