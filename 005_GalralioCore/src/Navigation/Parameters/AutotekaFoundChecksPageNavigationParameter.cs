/*
 * Navigation parameter for the found-checks page, built either from a number with its request type
 * or from a feed id. Both public constructors run through a chain of private constructors that
 * ends in one storing the preview, the start page DTO and the origin page, and deriving
 * FromPreCheck from that origin. The boolean fromPreCheck argument is mapped to Precheck or
 * Undefinded, so FromPreCheck and RequestedFromPage always agree.
 */
using Galralio.Core.Enums;
using Galralio.Core.Models.Dto.Check;

namespace Galralio.Core.Navigation.Parameters
{
    public class AutotekaFoundChecksPageNavigationParameter : INavigationParameter
    {
        /// <summary>
        /// Number-based entry: turns the boolean into an origin value first, then delegates; FeedId
        /// stays null on this path.
        /// </summary>
        public AutotekaFoundChecksPageNavigationParameter(
            string number, 
            NumberType requestType, 
            AutotekaPreviewDto preview,
            AutotekaStartPageDto autotekaStartPageDto,
            bool fromPreCheck = false,
            AutotekaCheckType[] checksTypes = null)
            : this(number, requestType, preview, autotekaStartPageDto,
                fromPreCheck ? AutotekaRequestedFromPage.Precheck : AutotekaRequestedFromPage.Undefinded, checksTypes)
        {
           
        }

        /// <summary>
        /// The initializer runs in the last constructor of every chain, so feed-id parameters get
        /// an empty array and ChecksToShow is never null.
        /// </summary>
        public AutotekaCheckType[] ChecksToShow { get; } = [];

        private AutotekaFoundChecksPageNavigationParameter(
            string number,
            NumberType requestType,
            AutotekaPreviewDto preview,
            AutotekaStartPageDto autotekaStartPageDto,
            AutotekaRequestedFromPage fromPage,
            AutotekaCheckType[] checksTypes = null)
            : this(preview, autotekaStartPageDto, fromPage)
        {
            Number = number;
            RequestType = requestType;
            // A null argument becomes an empty array; for example, omitting checksTypes gives a
            // zero-length ChecksToShow.
            ChecksToShow = checksTypes ?? [];
        }

        /// <summary>
        /// Feed-based entry: Number stays null and RequestType keeps its default enum value.
        /// </summary>
        public AutotekaFoundChecksPageNavigationParameter(
            int feedId,
            AutotekaPreviewDto preview = null, 
            AutotekaStartPageDto autotekaStartPageDto = null,
            bool fromPreCheck = false)
            : this(preview, autotekaStartPageDto, fromPreCheck)
        {
            FeedId = feedId;
        }

        private AutotekaFoundChecksPageNavigationParameter(
            AutotekaPreviewDto preview,
            AutotekaStartPageDto autotekaStartPageDto, 
            bool fromPreCheck)
            : this(preview, autotekaStartPageDto, fromPreCheck ? AutotekaRequestedFromPage.Precheck : AutotekaRequestedFromPage.Undefinded)
        {
     
        }

        private AutotekaFoundChecksPageNavigationParameter(
            AutotekaPreviewDto preview,
            AutotekaStartPageDto autotekaStartPageDto, 
            AutotekaRequestedFromPage fromPage)
        {
            Preview = preview;
            AutotekaStartPageDto = autotekaStartPageDto;
            RequestedFromPage = fromPage;
            // Derived here rather than passed in, so this flag can never disagree with
            // RequestedFromPage.
            FromPreCheck = fromPage == AutotekaRequestedFromPage.Precheck;
        }

        public int? FeedId { get; }

        public string Number { get; }
        
        public AutotekaPreviewDto Preview { get; }
        
        public NumberType RequestType { get; }
        
        public AutotekaStartPageDto AutotekaStartPageDto { get; }

        public bool FromPreCheck { get; }
        
        public AutotekaRequestedFromPage RequestedFromPage { get; }
    }
}
