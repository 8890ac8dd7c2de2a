/*
 * Maps a numeric build id to a fixed six-slot integer array through one switch, reading and
 * writing no state, so the result depends only on the argument. Each array is read as three pairs:
 * an even slot holding a value and the odd slot after it holding a count, with -1 filling unused
 * slots. Listed ids come in bands (0–2, 40–49, 60–65, 80–89, 120–133 and so on up to 680–685), and
 * any other id falls to a default entry. Some leading values returned here, such as 120–129 and
 * 140–149, are themselves keys of this same switch, so one lookup can lead to another. It is one
 * part of the partial GameScript component and touches none of its fields.
 */
using UnityEngine;

using UnityEngine.UI;
using TMPro;
using Rewired;

public partial class GameScript : MonoBehaviour
{
    /// <summary>
    /// Returns a length-six array for the given id by matching it against constant case labels;
    /// there is no range check or exception, so negative or very large ids simply reach the default
    /// branch. Each return evaluates a new array expression, so every call hands back a fresh array
    /// that the caller may change without altering what later calls return for the same id.
    /// </summary>
    int[] GetBuildItemCost(int id)
    {

        // Every case ends in a return, so there is no fall-through between cases and the method
        // never reaches its closing brace. Reordering cases does not change results, because case
        // labels must be distinct constants and matching does not depend on their order.
        switch (id)
        {

            // Ids 0 to 2 each fill only the first pair, with leading values 1, 2 and 3 and a count
            // of 1. Ids 3 to 39 have no case of their own and get the default array.
            case 0:
                return (new[] { 1, 1, -1, -1, -1, -1 });



            case 1:
                return (new[] { 2, 1, -1, -1, -1, -1 });



            case 2:
                return (new[] { 3, 1, -1, -1, -1, -1 });





            // For ids 40 to 48 the leading value is the id plus 80 with a count of 1. For example,
            // id 43 gives {123, 1, -1, -1, -1, -1}, and looking up 123 in this same switch gives
            // {60, 8, 100, 8, -1, -1}.
            case 40:
                return (new[] { 120, 1, -1, -1, -1, -1 });



            case 41:
                return (new[] { 121, 1, -1, -1, -1, -1 });



            case 42:
                return (new[] { 122, 1, -1, -1, -1, -1 });



            case 43:
                return (new[] { 123, 1, -1, -1, -1, -1 });



            case 44:
                return (new[] { 124, 1, -1, -1, -1, -1 });



            case 45:
                return (new[] { 125, 1, -1, -1, -1, -1 });



            case 46:
                return (new[] { 126, 1, -1, -1, -1, -1 });



            case 47:
                return (new[] { 127, 1, -1, -1, -1, -1 });



            case 48:
                return (new[] { 128, 1, -1, -1, -1, -1 });



            // Id 49 keeps the +80 pattern of its band, giving 129, but its count is 99 instead of
            // 1.
            case 49:
                return (new[] { 129, 99, -1, -1, -1, -1 });





            // Ids 60 to 65 each use one pair with a count of 5. The leading values run 40, 41, 42
            // for ids 60 to 62 and then 80, 81, 82 for ids 63 to 65, so the id-plus-offset rule of
            // the band above does not hold here.
            case 60:
                return (new[] { 40, 5, -1, -1, -1, -1 });



            case 61:
                return (new[] { 41, 5, -1, -1, -1, -1 });



            case 62:
                return (new[] { 42, 5, -1, -1, -1, -1 });



            case 63:
                return (new[] { 80, 5, -1, -1, -1, -1 });



            case 64:
                return (new[] { 81, 5, -1, -1, -1, -1 });



            case 65:
                return (new[] { 82, 5, -1, -1, -1, -1 });





            // For ids 80 to 88 the leading value is the id plus 60 with a count of 1, so id 85
            // yields 145. Like id 49 in the 40s band, the last id here, 89, breaks the count
            // pattern with 99.
            case 80:
                return (new[] { 140, 1, -1, -1, -1, -1 });



            case 81:
                return (new[] { 141, 1, -1, -1, -1, -1 });



            case 82:
                return (new[] { 142, 1, -1, -1, -1, -1 });



            case 83:
                return (new[] { 143, 1, -1, -1, -1, -1 });



            case 84:
                return (new[] { 144, 1, -1, -1, -1, -1 });



            case 85:
                return (new[] { 145, 1, -1, -1, -1, -1 });



            case 86:
                return (new[] { 146, 1, -1, -1, -1, -1 });



            case 87:
                return (new[] { 147, 1, -1, -1, -1, -1 });



            case 88:
                return (new[] { 148, 1, -1, -1, -1, -1 });



            case 89:
                return (new[] { 149, 99, -1, -1, -1, -1 });





            // Ids 120 to 133 use two pairs, each with a count of 8. Several ids, such as 120 to
            // 125 and 133, return arrays with identical contents, so callers cannot tell those ids
            // apart from the returned values alone.
            case 120:
                return (new[] { 60, 8, 100, 8, -1, -1 });



            case 121:
                return (new[] { 60, 8, 100, 8, -1, -1 });



            case 122:
                return (new[] { 60, 8, 100, 8, -1, -1 });



            case 123:
                return (new[] { 60, 8, 100, 8, -1, -1 });



            case 124:
                return (new[] { 60, 8, 100, 8, -1, -1 });



            case 125:
                return (new[] { 60, 8, 100, 8, -1, -1 });



            case 126:
                return (new[] { 60, 8, 101, 8, -1, -1 });



            case 127:
                return (new[] { 61, 8, 100, 8, -1, -1 });



            case 128:
                return (new[] { 61, 8, 101, 8, -1, -1 });



            case 129:
                return (new[] { 61, 8, 102, 8, -1, -1 });



            case 130:
                return (new[] { 62, 8, 101, 8, -1, -1 });



            case 131:
                return (new[] { 62, 8, 102, 8, -1, -1 });



            case 132:
                return (new[] { 62, 8, 102, 8, -1, -1 });



            case 133:
                return (new[] { 60, 8, 100, 8, -1, -1 });





            // Ids 160 to 175 also use two pairs whose counts are equal within each array, but the
            // count varies by id: 10 for most, 8 for id 164, 5 for id 165, 2 for id 170 and 1 for
            // id 168.
            case 160:
                return (new[] { 60, 10, 100, 10, -1, -1 });



            case 161:
                return (new[] { 60, 10, 100, 10, -1, -1 });



            case 162:
                return (new[] { 60, 10, 100, 10, -1, -1 });



            case 163:
                return (new[] { 60, 10, 100, 10, -1, -1 });



            case 164:
                return (new[] { 60, 8, 100, 8, -1, -1 });



            case 165:
                return (new[] { 60, 5, 100, 5, -1, -1 });



            case 166:
                return (new[] { 60, 10, 101, 10, -1, -1 });



            case 167:
                return (new[] { 60, 10, 100, 10, -1, -1 });



            case 168:
                return (new[] { 60, 1, 100, 1, -1, -1 });



            case 169:
                return (new[] { 60, 10, 100, 10, -1, -1 });



            case 170:
                return (new[] { 60, 2, 100, 2, -1, -1 });



            case 171:
                return (new[] { 61, 10, 102, 10, -1, -1 });



            // For ids 172 to 175 the second pair leads with 0 and a count of 40. Only -1 marks an
            // unused slot in this table, so a leading 0 still counts as a filled pair.
            case 172:
                return (new[] { 60, 5, 0, 40, -1, -1 });



            case 173:
                return (new[] { 60, 5, 0, 40, -1, -1 });



            case 174:
                return (new[] { 60, 5, 0, 40, -1, -1 });



            case 175:
                return (new[] { 60, 5, 0, 40, -1, -1 });





            // Ids 200 to 204 point at values 40 to 44, each with a count of 1, so 203 gives {43,
            // 1, -1, -1, -1, -1}. The remaining ids up to 214 use one or two pairs with counts
            // between 1 and 10.
            case 200:
                return (new[] { 40, 1, -1, -1, -1, -1 });



            case 201:
                return (new[] { 41, 1, -1, -1, -1, -1 });



            case 202:
                return (new[] { 42, 1, -1, -1, -1, -1 });



            case 203:
                return (new[] { 43, 1, -1, -1, -1, -1 });



            case 204:
                return (new[] { 44, 1, -1, -1, -1, -1 });



            case 205:
                return (new[] { 60, 1, 100, 1, -1, -1 });



            case 206:
                return (new[] { 60, 2, 100, 3, -1, -1 });



            case 207:
                return (new[] { 60, 4, -1, -1, -1, -1 });



            case 208:
                return (new[] { 61, 4, -1, -1, -1, -1 });



            case 209:
                return (new[] { 63, 8, 103, 8, -1, -1 });



            case 210:
                return (new[] { 62, 10, -1, -1, -1, -1 });



            case 211:
                return (new[] { 62, 10, -1, -1, -1, -1 });



            case 212:
                return (new[] { 102, 10, -1, -1, -1, -1 });



            case 213:
                return (new[] { 102, 10, -1, -1, -1, -1 });



            case 214:
                return (new[] { 102, 10, -1, -1, -1, -1 });





            // Every id from 220 to 229 fills all three pairs: two pairs with a count of 5 each,
            // then a third pair with a count of 1. For example, id 225 gives {62, 5, 102, 5, 140,
            // 1}, and 140 is a key in the 80s band.
            case 220:
                return (new[] { 60, 5, 100, 5, 255, 1 });



            case 221:
                return (new[] { 61, 5, 101, 5, 287, 1 });



            case 222:
                return (new[] { 62, 5, 102, 5, 288, 1 });



            case 223:
                return (new[] { 60, 5, 100, 5, 254, 1 });



            case 224:
                return (new[] { 61, 5, 101, 5, 285, 1 });



            case 225:
                return (new[] { 62, 5, 102, 5, 140, 1 });



            case 226:
                return (new[] { 60, 5, 100, 5, 120, 1 });



            case 227:
                return (new[] { 61, 5, 101, 5, 284, 1 });



            case 228:
                return (new[] { 62, 5, 102, 5, 252, 1 });



            case 229:
                return (new[] { 60, 5, 100, 5, 283, 1 });





            // Ids 320 to 347 each use a single pair with a count of 2. The labels jump from 333 to
            // 340, so ids 334 to 339 get the default array rather than a count-2 entry.
            case 320:
                return (new[] { 60, 2, -1, -1, -1, -1 });

            case 321:
                return (new[] { 61, 2, -1, -1, -1, -1 });

            case 322:
                return (new[] { 60, 2, -1, -1, -1, -1 });

            case 323:
                return (new[] { 61, 2, -1, -1, -1, -1 });

            case 324:
                return (new[] { 60, 2, -1, -1, -1, -1 });

            case 325:
                return (new[] { 61, 2, -1, -1, -1, -1 });

            case 326:
                return (new[] { 60, 2, -1, -1, -1, -1 });

            case 327:
                return (new[] { 61, 2, -1, -1, -1, -1 });

            case 328:
                return (new[] { 62, 2, -1, -1, -1, -1 });

            case 329:
                return (new[] { 62, 2, -1, -1, -1, -1 });

            case 330:
                return (new[] { 61, 2, -1, -1, -1, -1 });

            case 331:
                return (new[] { 62, 2, -1, -1, -1, -1 });

            case 332:
                return (new[] { 61, 2, -1, -1, -1, -1 });

            case 333:
                return (new[] { 61, 2, -1, -1, -1, -1 });

            case 340:
                return (new[] { 61, 2, -1, -1, -1, -1 });

            case 341:
                return (new[] { 62, 2, -1, -1, -1, -1 });

            case 342:
                return (new[] { 62, 2, -1, -1, -1, -1 });

            case 343:
                return (new[] { 61, 2, -1, -1, -1, -1 });

            case 344:
                return (new[] { 62, 2, -1, -1, -1, -1 });

            case 345:
                return (new[] { 61, 2, -1, -1, -1, -1 });

            case 346:
                return (new[] { 62, 2, -1, -1, -1, -1 });

            case 347:
                return (new[] { 63, 2, -1, -1, -1, -1 });






            // In ids 360 to 373 most entries use one pair with a count of 1. Ids 363 and 366 add a
            // second pair, and 371 asks for a count of 2.
            case 360:
                return (new[] { 60, 1, -1, -1, -1, -1 });

            case 361:
                return (new[] { 60, 1, -1, -1, -1, -1 });

            case 362:
                return (new[] { 61, 1, -1, -1, -1, -1 });

            case 363:
                return (new[] { 60, 1, 40, 1, -1, -1 });

            case 364:
                return (new[] { 62, 1, -1, -1, -1, -1 });

            case 365:
                return (new[] { 63, 1, -1, -1, -1, -1 });

            case 366:
                return (new[] { 60, 1, 80, 10, -1, -1 });

            case 367:
                return (new[] { 61, 1, -1, -1, -1, -1 });

            case 368:
                return (new[] { 60, 1, -1, -1, -1, -1 });

            case 369:
                return (new[] { 60, 1, -1, -1, -1, -1 });

            case 370:
                return (new[] { 61, 1, -1, -1, -1, -1 });

            case 371:
                return (new[] { 60, 2, -1, -1, -1, -1 });

            case 372:
                return (new[] { 62, 1, -1, -1, -1, -1 });

            case 373:
                return (new[] { 61, 1, -1, -1, -1, -1 });





            // Ids 380 to 387 each use one pair, with counts of 1, 2 or 3 that vary by id.
            case 380:
                return (new[] { 60, 3, -1, -1, -1, -1 });

            case 381:
                return (new[] { 62, 1, -1, -1, -1, -1 });

            case 382:
                return (new[] { 61, 3, -1, -1, -1, -1 });

            case 383:
                return (new[] { 60, 2, -1, -1, -1, -1 });

            case 384:
                return (new[] { 61, 3, -1, -1, -1, -1 });

            case 385:
                return (new[] { 61, 2, -1, -1, -1, -1 });

            case 386:
                return (new[] { 60, 3, -1, -1, -1, -1 });

            case 387:
                return (new[] { 63, 2, -1, -1, -1, -1 });






            // Ids 400 to 413 each use one pair; only id 401 has a count other than 1, asking for
            // 3.
            case 400:
                return (new[] { 60, 1, -1, -1, -1, -1 });

            case 401:
                return (new[] { 60, 3, -1, -1, -1, -1 });

            case 402:
                return (new[] { 60, 1, -1, -1, -1, -1 });

            case 403:
                return (new[] { 60, 1, -1, -1, -1, -1 });

            case 404:
                return (new[] { 61, 1, -1, -1, -1, -1 });

            case 405:
                return (new[] { 60, 1, -1, -1, -1, -1 });

            case 406:
                return (new[] { 60, 1, -1, -1, -1, -1 });

            case 407:
                return (new[] { 60, 1, -1, -1, -1, -1 });

            case 408:
                return (new[] { 61, 1, -1, -1, -1, -1 });

            case 409:
                return (new[] { 61, 1, -1, -1, -1, -1 });

            case 410:
                return (new[] { 61, 1, -1, -1, -1, -1 });

            case 411:
                return (new[] { 62, 1, -1, -1, -1, -1 });

            case 412:
                return (new[] { 62, 1, -1, -1, -1, -1 });

            case 413:
                return (new[] { 61, 1, -1, -1, -1, -1 });





            // Ids 420 to 427 each use one pair with a count of 3, and only the leading value
            // differs between them.
            case 420:
                return (new[] { 60, 3, -1, -1, -1, -1 });

            case 421:
                return (new[] { 62, 3, -1, -1, -1, -1 });

            case 422:
                return (new[] { 61, 3, -1, -1, -1, -1 });

            case 423:
                return (new[] { 60, 3, -1, -1, -1, -1 });

            case 424:
                return (new[] { 61, 3, -1, -1, -1, -1 });

            case 425:
                return (new[] { 62, 3, -1, -1, -1, -1 });

            case 426:
                return (new[] { 62, 3, -1, -1, -1, -1 });

            case 427:
                return (new[] { 63, 3, -1, -1, -1, -1 });






            // Ids 440 to 453 mostly use one pair. Ids 441, 445 and 446 add a second pair, and 453
            // fills all three pairs, each with a count of 1.
            case 440:
                return (new[] { 60, 1, -1, -1, -1, -1 });

            case 441:
                return (new[] { 60, 2, 240, 3, -1, -1 });

            case 442:
                return (new[] { 60, 2, -1, -1, -1, -1 });

            case 443:
                return (new[] { 60, 2, -1, -1, -1, -1 });

            case 444:
                return (new[] { 61, 1, -1, -1, -1, -1 });

            case 445:
                return (new[] { 60, 1, 103, 1, -1, -1 });

            case 446:
                return (new[] { 60, 1, 104, 1, -1, -1 });

            case 447:
                return (new[] { 61, 1, -1, -1, -1, -1 });

            case 448:
                return (new[] { 61, 1, -1, -1, -1, -1 });

            case 449:
                return (new[] { 64, 1, -1, -1, -1, -1 });

            case 450:
                return (new[] { 62, 1, -1, -1, -1, -1 });

            case 451:
                return (new[] { 62, 1, -1, -1, -1, -1 });

            case 452:
                return (new[] { 62, 1, -1, -1, -1, -1 });

            case 453:
                return (new[] { 61, 1, 284, 1, 290, 1 });





            // Ids 460 to 467 use one pair, except 465 and 466, which add a second pair with a
            // count of 1.
            case 460:
                return (new[] { 61, 1, -1, -1, -1, -1 });

            case 461:
                return (new[] { 63, 1, -1, -1, -1, -1 });

            case 462:
                return (new[] { 62, 1, -1, -1, -1, -1 });

            case 463:
                return (new[] { 60, 3, -1, -1, -1, -1 });

            case 464:
                return (new[] { 62, 1, -1, -1, -1, -1 });

            case 465:
                return (new[] { 61, 1, 292, 1, -1, -1 });

            case 466:
                return (new[] { 62, 1, 252, 1, -1, -1 });

            case 467:
                return (new[] { 64, 2, -1, -1, -1, -1 });





            // From id 480 upward, more entries lead with values in the 240–298 range instead of
            // 60–64. Ids 488 to 495 and 499 have no pair that leads with any of 60 to 64.
            case 480:
                return (new[] { 60, 2, -1, -1, -1, -1 });

            case 481:
                return (new[] { 60, 2, -1, -1, -1, -1 });

            case 482:
                return (new[] { 61, 2, -1, 1, -1, -1 });

            case 483:
                return (new[] { 60, 1, -1, -1, -1, -1 });

            case 484:
                return (new[] { 60, 2, -1, -1, -1, -1 });

            case 485:
                return (new[] { 62, 2, 283, 3, -1, -1 });

            case 486:
                return (new[] { 60, 2, 255, 3, -1, -1 });

            case 487:
                return (new[] { 61, 2, 252, 3, -1, -1 });

            case 488:
                return (new[] { 247, 3, -1, -1, -1, -1 });

            case 489:
                return (new[] { 248, 1, -1, -1, -1, -1 });

            case 490:
                return (new[] { 247, 1, 146, 99, -1, -1 });

            case 491:
                return (new[] { 240, 10, -1, -1, -1, -1 });

            case 492:
                return (new[] { 240, 1, 295, 1, -1, -1 });

            case 493:
                return (new[] { 240, 1, 254, 3, -1, -1 });

            case 494:
                return (new[] { 240, 1, 245, 3, -1, -1 });

            case 495:
                return (new[] { 284, 3, 290, 3, -1, -1 });

            case 496:
                return (new[] { 61, 2, -1, -1, -1, -1 });

            case 497:
                return (new[] { 61, 2, 241, 10, -1, -1 });

            case 498:
                return (new[] { 62, 10, -1, -1, -1, -1 });

            case 499:
                return (new[] { 256, 1, -1, -1, -1, -1 });





            // Ids 500 to 512 mix one, two and three pairs; entries 504, 506 and 509 use three
            // pairs, with counts of 3 or 5.
            case 500:
                return (new[] { 100, 4, 248, 1, -1, -1 });

            case 501:
                return (new[] { 101, 2, 253, 5, -1, -1 });

            case 502:
                return (new[] { 249, 3, 288, 1, -1, -1 });

            case 503:
                return (new[] { 61, 3, -1, -1, -1, -1 });

            case 504:
                return (new[] { 61, 3, 285, 3, 251, 3 });

            // Id 505 fills all three pairs with leading values 60, 61 and 62 at a count of 2 each.
            case 505:
                return (new[] { 60, 2, 61, 2, 62, 2 });

            case 506:
                return (new[] { 60, 2, 291, 3, 247, 3 });

            case 507:
                return (new[] { 297, 1, -1, -1, -1, -1 });

            case 508:
                return (new[] { 298, 1, -1, -1, -1, -1 });

            case 509:
                return (new[] { 60, 5, 285, 3, 286, 3 });

            case 510:
                return (new[] { 170, 1, 287, 3, -1, -1 });

            case 511:
                return (new[] { 62, 3, 251, 3, -1, -1 });

            case 512:
                return (new[] { 62, 3, 284, 3, -1, -1 });





            // Ids 520 to 533 use two or three pairs. Counts of 99 or 50, as in 521, 526, 530 and
            // 533, make these the largest amounts in this band.
            case 520:
                return (new[] { 60, 2, 294, 3, -1, -1 });

            case 521:
                return (new[] { 40, 99, 255, 3, -1, -1 });

            case 522:
                return (new[] { 104, 1, 103, 1, -1, -1 });

            case 523:
                return (new[] { 82, 10, 250, 1, -1, -1 });

            case 524:
                return (new[] { 102, 2, 295, 1, -1, -1 });

            case 525:
                return (new[] { 289, 3, 252, 1, -1, -1 });

            case 526:
                return (new[] { 80, 99, 81, 99, -1, -1 });

            case 527:
                return (new[] { 61, 10, 219, 1, -1, -1 });

            case 528:
                return (new[] { 178, 1, 298, 1, -1, -1 });

            case 529:
                return (new[] { 100, 2, 101, 2, 285, 1 });

            case 530:
                return (new[] { 252, 3, 124, 99, -1, -1 });

            case 531:
                return (new[] { 248, 1, 246, 1, 244, 1 });

            case 532:
                return (new[] { 255, 3, 286, 3, -1, -1 });

            case 533:
                return (new[] { 294, 50, 290, 3, -1, -1 });





            // Ids 540 and 541 return arrays with the same contents. Id 544 uses a single pair with
            // a count of 99, and 547 fills all three pairs.
            case 540:
                return (new[] { 60, 2, 294, 3, -1, -1 });

            case 541:
                return (new[] { 60, 2, 294, 3, -1, -1 });

            case 542:
                return (new[] { 100, 5, 281, 3, -1, -1 });

            case 543:
                return (new[] { 40, 10, 288, 5, -1, -1 });

            case 544:
                return (new[] { 296, 99, -1, -1, -1, -1 });

            case 545:
                return (new[] { 292, 1, 293, 1, -1, -1 });

            case 546:
                return (new[] { 296, 50, 289, 5, -1, -1 });

            case 547:
                return (new[] { 62, 10, 102, 10, 246, 1 });





            // Ids 560 to 563 use one or two pairs; only 562 uses a single pair, with a count of 5.
            case 560:
                return (new[] { 253, 3, 251, 3, -1, -1 });

            case 561:
                return (new[] { 293, 1, 287, 3, -1, -1 });

            case 562:
                return (new[] { 61, 5, -1, -1, -1, -1 });

            case 563:
                return (new[] { 61, 1, 286, 3, -1, -1 });





            // Ids 600 to 613 mostly use two pairs. Ids 604, 606 and 613 use three pairs.
            case 600:
                return (new[] { 286, 3, 251, 3, -1, -1 });

            case 601:
                return (new[] { 251, 2, 292, 1, -1, -1 });

            case 602:
                return (new[] { 281, 5, 291, 3, -1, -1 });

            case 603:
                return (new[] { 285, 3, 286, 3, -1, -1 });

            case 604:
                return (new[] { 247, 3, 248, 1, 291, 1 });

            case 605:
                return (new[] { 121, 99, 245, 20, -1, -1 });

            case 606:
                // Id 606 uses three pairs with falling counts: {80, 50, 81, 25, 82, 10} asks for
                // 50, then 25, then 10 of three consecutive leading values.
                return (new[] { 80, 50, 81, 25, 82, 10 });

            case 607:
                return (new[] { 103, 1, 296, 20, -1, -1 });

            case 608:
                return (new[] { 249, 3, 255, 3, -1, -1 });

            case 609:
                return (new[] { 292, 1, 244, 3, -1, -1 });

            case 610:
                return (new[] { 248, 1, 255, 1, -1, -1 });

            case 611:
                return (new[] { 61, 4, 213, 1, -1, -1 });

            case 612:
                return (new[] { 254, 2, 284, 2, -1, -1 });

            case 613:
                return (new[] { 294, 25, 296, 50, 290, 3 });





            // For ids 621 to 624 the two leading values are consecutive numbers, the first with a
            // count of 10 and the second with 1; for example, 622 gives {243, 10, 244, 1}. Id 620
            // has the same 10-then-1 counts, but its leading values, 283 and 293, are not
            // consecutive.
            case 620:
                return (new[] { 283, 10, 293, 1, -1, -1 });

            case 621:
                return (new[] { 241, 10, 242, 1, -1, -1 });

            case 622:
                return (new[] { 243, 10, 244, 1, -1, -1 });

            case 623:
                return (new[] { 245, 10, 246, 1, -1, -1 });

            case 624:
                return (new[] { 247, 10, 248, 1, -1, -1 });




            // Ids 640 to 642 use one pair, and 642 doubles 641's count from 3 to 6. Ids 643 to 645
            // share 255 with a count of 1 as their second pair, and ids 646 to 648 return the same
            // contents.
            case 640:
                return (new[] { 101, 3, -1, -1, -1, -1 });

            case 641:
                return (new[] { 100, 3, -1, -1, -1, -1 });

            case 642:
                return (new[] { 100, 6, -1, -1, -1, -1 });

            case 643:
                return (new[] { 253, 3, 255, 1, -1, -1 });

            case 644:
                return (new[] { 286, 3, 255, 1, -1, -1 });

            case 645:
                return (new[] { 250, 3, 255, 1, -1, -1 });

            case 646:
                return (new[] { 240, 3, -1, -1, -1, -1 });

            case 647:
                return (new[] { 240, 3, -1, -1, -1, -1 });

            case 648:
                return (new[] { 240, 3, -1, -1, -1, -1 });

            case 649:
                return (new[] { 62, 1, -1, -1, -1, -1 });

            case 650:
                return (new[] { 60, 1, -1, -1, -1, -1 });

            case 651:
                return (new[] { 60, 1, -1, -1, -1, -1 });






            // Ids 680 to 685 all ask for 3 of a first value and 2 of 240. Only id 681 leads with
            // 42 instead of 40.
            case 680:
                return (new[] { 40, 3, 240, 2, -1, -1 });

            case 681:
                return (new[] { 42, 3, 240, 2, -1, -1 });

            case 682:
                return (new[] { 40, 3, 240, 2, -1, -1 });

            case 683:
                return (new[] { 40, 3, 240, 2, -1, -1 });

            case 684:
                return (new[] { 40, 3, 240, 2, -1, -1 });

            case 685:
                return (new[] { 40, 3, 240, 2, -1, -1 });


            // Any id not matched above, including negative ids and the gaps between bands such as
            // 3–39, 50–59, 334–339 and anything above 685, returns {0, 1, -1, -1, -1, -1}. No
            // listed case leads with 0 in its first slot, so a first value of 0 comes only from
            // this branch.
            default:
                return (new[] { 0, 1, -1, -1, -1, -1 });
        }

    }
}
