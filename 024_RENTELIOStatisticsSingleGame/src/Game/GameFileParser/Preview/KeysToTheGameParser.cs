/*
 * Builds the keys-to-the-game list of a game preview, one KeyToTheGame per child element, from its
 * Sort, Description and KeyType attributes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.Game.Domain.GamePreview;

namespace RENTELIO.Statistics.SingleGame.Game.GameFileParser.Preview
{
    /// <summary>
    /// Like ComparisonsParser there is a null guard, so a missing element yields an empty list
    /// of keys.
    /// </summary>
    class KeysToTheGameParser
    {
        public List<KeyToTheGame> Parse(XElement element)
        {
            if (element == null)
            {
                return new List<KeyToTheGame>();
            }

            // The result keeps document order. Sort is copied onto each key but not used to order
            // the list here. ToList reads every child at this call rather than when the list is
            // later enumerated.
            return element.Elements().Select(x =>
                                                 {
                                                     return new KeyToTheGame()
                                                                {
                                                                    Sort = x.ReadAInt("Sort"),
                                                                    Description = x.ReadAString("Description"),
                                                                    KeyType = x.ReadAString("KeyType")
                                                                };
                                                 })
                .ToList();
        }
    }
}
