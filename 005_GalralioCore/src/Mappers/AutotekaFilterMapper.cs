/*
 * Copies Autoteka filter settings between the model and its DTO, in either direction. Each method
 * writes into an existing target instead of creating a new one, so callers must supply both
 * objects. Both arguments are checked first and ArgumentNullException is thrown before any field
 * is touched, so a failed call never leaves the target half updated. The two methods copy the same
 * fourteen fields. They differ only in OnlyAutoteka, which turns a null into false when going into
 * the DTO and is copied straight back the other way.
 */
using System;
using Galralio.Core.Models;
using Galralio.Core.Models.Dto;

namespace Galralio.Core.Mappers
{
    public static class AutotekaFilterMapper
    {
        public static void Map(this AutotekaFilter from, AutotekaFilterDto to)
        {
            if (from == null)
            {
                throw new ArgumentNullException(nameof(from));
            }

            if (to == null)
            {
                throw new ArgumentNullException(nameof(to));
            }

            to.AutotekaHasInfo = from.AutotekaHasInfo;
            to.AutotekaNoCrashes = from.AutotekaNoCrashes;
            to.AutotekaMinorCrashes = from.AutotekaMinorCrashes;
            to.AutotekaMajorCrashes = from.AutotekaMajorCrashes;
            to.AutotekaIsOriginalPts = from.AutotekaIsOriginalPts;
            to.AutotekaIsPledged = from.AutotekaIsPledged;
            to.AutotekaIsRealMileage = from.AutotekaIsRealMileage;
            to.AutotekaIsStealing = from.AutotekaIsStealing;
            to.AutotekaIsRestrictions = from.AutotekaIsRestrictions;
            to.AutotekaMaxOwnersCount = from.AutotekaMaxOwnersCount;
            to.AutotekaWasInCarSharing = from.AutotekaWasInCarSharing;
            to.AutotekaWasInTaxi = from.AutotekaWasInTaxi;
            to.AutotekaIsImport = from.AutotekaIsImport;
            // A null OnlyAutoteka on the model becomes false, so the DTO always holds a definite
            // value.
            to.OnlyAutoteka = from.OnlyAutoteka ?? default;
        }

        public static void Map(this AutotekaFilterDto from, AutotekaFilter to)
        {
            if (from == null)
            {
                throw new ArgumentNullException(nameof(from));
            }

            if (to == null)
            {
                throw new ArgumentNullException(nameof(to));
            }

            to.AutotekaHasInfo = from.AutotekaHasInfo;
            to.AutotekaNoCrashes = from.AutotekaNoCrashes;
            to.AutotekaMinorCrashes = from.AutotekaMinorCrashes;
            to.AutotekaMajorCrashes = from.AutotekaMajorCrashes;
            to.AutotekaIsOriginalPts = from.AutotekaIsOriginalPts;
            to.AutotekaIsPledged = from.AutotekaIsPledged;
            to.AutotekaIsRealMileage = from.AutotekaIsRealMileage;
            to.AutotekaIsStealing = from.AutotekaIsStealing;
            to.AutotekaIsRestrictions = from.AutotekaIsRestrictions;
            to.AutotekaMaxOwnersCount = from.AutotekaMaxOwnersCount;
            to.AutotekaWasInCarSharing = from.AutotekaWasInCarSharing;
            to.AutotekaWasInTaxi = from.AutotekaWasInTaxi;
            to.AutotekaIsImport = from.AutotekaIsImport;
            // Going back, the value is copied without conversion.
            to.OnlyAutoteka = from.OnlyAutoteka;
        }
    }
}
