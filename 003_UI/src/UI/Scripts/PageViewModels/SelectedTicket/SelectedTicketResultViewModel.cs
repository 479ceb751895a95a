/*
 * Turns a server result for a selected ticket into a GachaResult plus its goods type for the
 * result animation. Only character results carry extra data, the newly acquired character and a
 * newly opened episode group ID, each copied only when non-null. A goods type outside the three
 * cases leaves GachaResult null.
 */
using Program.Scripts.Domains.SelectedTicket;
using UI.Scripts.Interfaces.SelectScreen;
using UI.Scripts.SubPage.Gacha;
using UI.Scripts.UIEnum;

namespace UI.Scripts.PageViewModels.SelectedTicket
{
    public class SelectedTicketResultViewModel : ISelectedTicketResultViewModel
    {
        public SelectedTicketResultViewModel(SelectedTicketResult selectedTicketResult)
        {
            GachaGoodsType = selectedTicketResult.GoodsType;

            // The goods type decides which of the result's Character, Equipment or Item is
            // wrapped; the other two are not read.
            switch (GachaGoodsType)
            {
                case GoodsType.Character:
                    GachaResult = new GachaResult(selectedTicketResult.Character);
                    if (selectedTicketResult.NewCharacterAcquired != null)
                    {
                        GachaResult.SetNewCharacterAcquired(selectedTicketResult.NewCharacterAcquired);
                    }

                    if (selectedTicketResult.NewOpenEpisodeCharacterGroupID != null)
                    {
                        GachaResult.SetNewOpenEpisodeCharacterGroupID(selectedTicketResult.NewOpenEpisodeCharacterGroupID);
                    }

                    break;
                case GoodsType.Equipment:
                    GachaResult = new GachaResult(selectedTicketResult.Equipment);
                    break;
                case GoodsType.Item:
                    GachaResult = new GachaResult(selectedTicketResult.Item);
                    break;
            }
        }

        public GachaResult GachaResult { get; }
        public GoodsType GachaGoodsType { get; }
    }
}
