/*
 * Holds a chips info DTO and a text alignment that defaults to Start; the DTO can be replaced
 * later, while the alignment is set only in the constructor.
 */
using Galralio.Core.Enums;
using Galralio.Core.Models.Dto.Auction;

namespace Galralio.Core.Navigation.Parameters
{
    public class InfoPageNavigationParameter : INavigationParameter
    {
        public InfoPageNavigationParameter(ChipsInfoDto infoPageDto, HTextAlignment textAlignment = HTextAlignment.Start)
        {
            InfoPageDto = infoPageDto;
            TextAlignment = textAlignment;
        }

        public ChipsInfoDto InfoPageDto
        {
            get;
            set;
        }

        public HTextAlignment TextAlignment { get; private set; }
    }
}
