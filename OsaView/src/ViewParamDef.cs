/*
 * Builds a fixed table of display parameter objects. Each object sits at the array index equal to
 * its own id. A single static method fills a 608-slot array with instances of several
 * ParamBaseView subclasses, some in loops over runs of consecutive ids and some one by one, and
 * returns it through an out parameter. The class holds no state and cannot be instantiated, so
 * every call constructs a new set of objects and the caller owns the returned array. Any id
 * without an entry leaves its slot null, so the array is sparse and a lookup of such an id yields
 * null.
 */
using AppMainPlatform;
using System;

namespace OsaView
{
    /// <summary>
    /// 表示画面オブジェクトを定義するクラスです。
    /// </summary>
    public sealed class ViewParamDef
    {
        /// <summary>
        /// コンストラクタはprivateとして生成できないように設定します。
        /// </summary>
        private ViewParamDef()
        {
        }

        /// <summary>
        /// 表示パラメータを作成します。<br />
        /// </summary>
        /// <param name="ParamViewObject">型式表示パラメータ配列を返す配列のout指定</param>
        public static void CreateViewParameter(out ParamBaseView[] ParamViewObject)
        {
            // Array.CreateInstance with ParamBaseView as the element type produces a real
            // ParamBaseView[] at runtime, which is why the cast at the end succeeds. A length of
            // 608 gives valid indices 0 to 607. The largest id written here is 607, so adding an
            // id of 608 or more means raising this length first; otherwise SetValue throws
            // IndexOutOfRangeException.
            Array paramArray = Array.CreateInstance ( typeof ( ParamBaseView ), 608 );
            // One counter is shared by every loop below. Each for statement reassigns it at the
            // start, so no value carries over from one block to the next.
            int i;

            // Every call passes the same number both as the object's first constructor argument
            // and as the array index, so each object's id matches its slot. Keep the two in step
            // when adding or moving an entry. Here i runs from 101 to 111 inclusive, placing 11
            // objects. Slots 0 to 100 are never assigned and stay null.
            for ( i = 101; i <= 111; i++ )
            {
                // SetValue checks the element type at runtime, so an object not derived from
                // ParamBaseView fails with InvalidCastException here rather than at compile time.
                paramArray.SetValue ( new OSAEntryParam ( i, 111, 1, PrefixDef.None, 2, 1, 1, 1 ), i );
            }
            for ( i = 112; i <= 144; i++ )
            {
                // This run of 33 ids, 112 to 144, is the only place in the table where
                // OSAEntryParam gets 10 rather than 1 as its third argument and as its last three
                // arguments.
                paramArray.SetValue ( new OSAEntryParam ( i, 111, 10, PrefixDef.None, 1, 10, 10, 10 ), i );
            }
            for ( i = 145; i <= 155; i++ )
            {
                // ViewParamList takes an id and two further numbers. This run covers the 11 ids
                // from 145 to 155, and 159 and 160 below continue the same pattern after the 156
                // to 158 block.
                paramArray.SetValue ( new ViewParamList ( i, 125, 1 ), i );
            }
            for ( i = 156; i <= 158; i++ )
            {
                paramArray.SetValue ( new OSAEntryParam ( i, 113, 1, PrefixDef.None, 1, 1, 1, 1 ), i );
            }
            paramArray.SetValue ( new ViewParamList ( 159, 125, 1 ), 159 );
            paramArray.SetValue ( new ViewParamList ( 160, 125, 1 ), 160 );
            // From here the ids from 161 to 166 are set one at a time because their types or
            // arguments differ from their neighbours and cannot share a loop.
            paramArray.SetValue ( new OSAEntryParam ( 161, 114, 1, PrefixDef.None, 0, 1, 1, 1 ), 161 );
            paramArray.SetValue ( new OSAEntryParam ( 162, 113, 1, PrefixDef.None, 1, 1, 1, 1 ), 162 );
            paramArray.SetValue ( new OSAEntryParam ( 163, 113, 1, PrefixDef.None, 1, 1, 1, 1 ), 163 );
            // OSAEntryParamW is used only for id 164. The other entry objects in this table are
            // OSAEntryParam, except for 400 to 410, which use OSAExtTrrigParam.
            paramArray.SetValue ( new OSAEntryParamW ( 164, 115, 1, PrefixDef.None, 3, 1, 1, 1 ), 164 );
            paramArray.SetValue ( new OSAEntryParam ( 165, 116, 1, PrefixDef.None, 1, 1, 1, 1 ), 165 );
            paramArray.SetValue ( new OSAEntryParam ( 166, 116, 1, PrefixDef.None, 1, 1, 1, 1 ), 166 );
            // This loop fills the 23 ids from 167 to 189. Together with the blocks before and
            // after it, every slot from 101 to 222 ends up assigned.
            for ( i = 167; i <= 189; i++ )
            {
                paramArray.SetValue ( new ViewParamList ( i, 125, 1 ), i );
            }
            for ( i = 190; i <= 200; i++ )
            {
                paramArray.SetValue ( new OSAEntryParam ( i, 111, 1, PrefixDef.None, 2, 1, 1, 1 ), i );
            }
            for ( i = 201; i <= 211; i++ )
            {
                // This run and the 245 to 255, 256 to 266 and 281 to 290 runs keep the
                // ViewParamList shape but pass a second value other than 125. Copying a
                // neighbouring line when adding an id therefore needs that value checked.
                paramArray.SetValue ( new ViewParamList ( i, 22, 1 ), i );
            }
            for ( i = 212; i <= 222; i++ )
            {
                paramArray.SetValue ( new ViewParamList ( i, 125, 1 ), i );
            }
            for ( i = 223; i <= 244; i++ )
            {
                paramArray.SetValue ( new OSAEntryParam ( i, 108, 1, PrefixDef.None, 0, 1, 1, 1 ), i );
            }
            for ( i = 245; i <= 255; i++ )
            {
                paramArray.SetValue ( new ViewParamList ( i, 25, 1 ), i );
            }
            for ( i = 256; i <= 266; i++ )
            {
                paramArray.SetValue ( new ViewParamList ( i, 26, 1 ), i );
            }
            for ( i = 267; i <= 280; i++ )
            {
                paramArray.SetValue ( new ViewParamList ( i, 125, 1 ), i );
            }
            for ( i = 281; i <= 290; i++ )
            {
                paramArray.SetValue ( new ViewParamList ( i, 39, 1 ), i );
            }
            for ( i = 291; i <= 310; i++ )
            {
                // ViewParamListUnique takes only an id and one number, unlike ViewParamList's
                // three arguments. It appears only for 291 to 310, 336 to 338, 554 and 555.
                paramArray.SetValue ( new ViewParamListUnique ( i, 125 ), i );
            }
            for ( i = 311; i <= 321; i++ )
            {
                paramArray.SetValue ( new ViewParamList ( i, 125, 1 ), i );
            }
            // The order of the calls does not change the result, because each id is written to its
            // own slot exactly once. That is why 519 can sit here among the 3xx ids. Writing an
            // index a second time would silently replace the earlier object, so check that an id
            // is unused before adding a line for it.
            paramArray.SetValue ( new ViewParamList ( 519, 125, 1 ), 519 );
            paramArray.SetValue ( new ViewParamList ( 322, 125, 1 ), 322 );
            // The single lines from 322 to 360 mix OSAEntryParam and ViewParamList id by id, so
            // the type for each id has to be read from its own line rather than inferred from a
            // range.
            paramArray.SetValue ( new OSAEntryParam ( 323, 108, 1, PrefixDef.None, 2, 1, 1, 1 ), 323 );
            paramArray.SetValue ( new OSAEntryParam ( 324, 113, 1, PrefixDef.None, 1, 1, 1, 1 ), 324 );
            paramArray.SetValue ( new ViewParamList ( 325, 33, 1 ), 325 );
            paramArray.SetValue ( new OSAEntryParam ( 326, 113, 1, PrefixDef.None, 1, 1, 1, 1 ), 326 );
            paramArray.SetValue ( new ViewParamList ( 327, 125, 1 ), 327 );
            paramArray.SetValue ( new OSAEntryParam ( 328, 108, 1, PrefixDef.None, 2, 1, 1, 1 ), 328 );
            paramArray.SetValue ( new OSAEntryParam ( 329, 113, 1, PrefixDef.None, 1, 1, 1, 1 ), 329 );
            paramArray.SetValue ( new OSAEntryParam ( 330, 113, 1, PrefixDef.None, 2, 1, 1, 1 ), 330 );
            paramArray.SetValue ( new ViewParamList ( 331, 125, 1 ), 331 );
            paramArray.SetValue ( new OSAEntryParam ( 332, 108, 1, PrefixDef.None, 2, 1, 1, 1 ), 332 );
            paramArray.SetValue ( new OSAEntryParam ( 333, 108, 1, PrefixDef.None, 0, 1, 1, 1 ), 333 );
            paramArray.SetValue ( new ViewParamList ( 334, 64, 1 ), 334 );
            paramArray.SetValue ( new ViewParamList ( 335, 65, 1 ), 335 );
            for ( i = 336; i <= 338; i++ )
            {
                // These three ids, 336 to 338, use ViewParamListUnique, so they are not part of
                // the surrounding ViewParamList entries.
                paramArray.SetValue ( new ViewParamListUnique ( i, 125 ), i );
            }
            paramArray.SetValue ( new ViewParamList ( 339, 125, 1 ), 339 );
            paramArray.SetValue ( new ViewParamList ( 340, 125, 1 ), 340 );
            for ( i = 341; i <= 345; i++ )
            {
                // These five ids, 341 to 345, share one argument set. Ids 346 to 348 follow singly
                // because 346 passes 3 where its neighbours pass 2.
                paramArray.SetValue ( new OSAEntryParam ( i, 125, 1, PrefixDef.None, 2, 1, 1, 1 ), i );
            }
            paramArray.SetValue ( new OSAEntryParam ( 346, 125, 1, PrefixDef.None, 3, 1, 1, 1 ), 346 );
            paramArray.SetValue ( new OSAEntryParam ( 347, 125, 1, PrefixDef.None, 2, 1, 1, 1 ), 347 );
            paramArray.SetValue ( new OSAEntryParam ( 348, 125, 1, PrefixDef.None, 2, 1, 1, 1 ), 348 );
            paramArray.SetValue ( new ViewParamList ( 349, 125, 1 ), 349 );
            paramArray.SetValue ( new ViewParamList ( 350, 67, 1 ), 350 );
            paramArray.SetValue ( new ViewParamList ( 351, 125, 1 ), 351 );
            for ( i = 352; i <= 354; i++ )
            {
                paramArray.SetValue ( new OSAEntryParam ( i, 125, 1, PrefixDef.None, 1, 1, 1, 1 ), i );
            }
            paramArray.SetValue ( new ViewParamList ( 355, 125, 1 ), 355 );
            paramArray.SetValue ( new OSAEntryParam ( 356, 69, 1, PrefixDef.None, 2, 1, 1, 1 ), 356 );
            paramArray.SetValue ( new ViewParamList ( 357, 125, 1 ), 357 );
            paramArray.SetValue ( new ViewParamList ( 358, 125, 1 ), 358 );
            paramArray.SetValue ( new OSAEntryParam ( 359, 108, 1, PrefixDef.None, 0, 1, 1, 1 ), 359 );
            paramArray.SetValue ( new OSAEntryParam ( 360, 108, 1, PrefixDef.None, 0, 1, 1, 1 ), 360 );
            // Ids 590 to 606 are assigned in this stretch, between 360 and 362, instead of at the
            // end. Only 607 is set after them, so all of 590 to 607 is covered.
            paramArray.SetValue ( new ViewParamList ( 590, 67, 1 ), 590 );
            paramArray.SetValue ( new ViewParamList ( 591, 125, 1 ), 591 );
            paramArray.SetValue ( new OSAEntryParam ( 592, 125, 1, PrefixDef.None, 1, 1, 1, 1 ), 592 );
            paramArray.SetValue ( new OSAEntryParam ( 593, 125, 1, PrefixDef.None, 2, 1, 1, 1 ), 593 );
            paramArray.SetValue ( new ViewParamList ( 594, 125, 1 ), 594 );
            paramArray.SetValue ( new OSAEntryParam ( 595, 125, 1, PrefixDef.None, 1, 1, 1, 1 ), 595 );
            paramArray.SetValue ( new ViewParamList ( 596, 125, 1 ), 596 );
            paramArray.SetValue ( new OSAEntryParam ( 597, 125, 1, PrefixDef.None, 2, 1, 1, 1 ), 597 );
            paramArray.SetValue ( new OSAEntryParam ( 598, 125, 1, PrefixDef.None, 1, 1, 1, 1 ), 598 );
            paramArray.SetValue ( new OSAEntryParam ( 599, 125, 1, PrefixDef.None, 1, 1, 1, 1 ), 599 );
            paramArray.SetValue ( new OSAEntryParam ( 600, 125, 1, PrefixDef.None, 2, 1, 1, 1 ), 600 );
            paramArray.SetValue ( new ViewParamList ( 601, 125, 1 ), 601 );
            paramArray.SetValue ( new OSAEntryParam ( 602, 125, 1, PrefixDef.None, 1, 1, 1, 1 ), 602 );
            paramArray.SetValue ( new OSAEntryParam ( 603, 125, 1, PrefixDef.None, 1, 1, 1, 1 ), 603 );
            paramArray.SetValue ( new OSAEntryParam ( 604, 125, 1, PrefixDef.None, 2, 1, 1, 1 ), 604 );
            paramArray.SetValue ( new ViewParamList ( 605, 125, 1 ), 605 );
            paramArray.SetValue ( new OSAEntryParam ( 606, 108, 1, PrefixDef.None, 0, 1, 1, 1 ), 606 );
            // Slot 361 is skipped at this point and filled further down, next to 577 and 578. Its
            // slot is therefore not empty even though the sequence here jumps from 360 to 362.
            paramArray.SetValue ( new ViewParamList ( 362, 33, 1 ), 362 );
            paramArray.SetValue ( new ViewParamList ( 363, 76, 1 ), 363 );
            paramArray.SetValue ( new ViewParamList ( 364, 125, 1 ), 364 );
            paramArray.SetValue ( new ViewParamList ( 365, 125, 1 ), 365 );
            paramArray.SetValue ( new OSAEntryParam ( 366, 75, 1, PrefixDef.None, 2, 1, 1, 1 ), 366 );
            paramArray.SetValue ( new OSAEntryParam ( 367, 112, 1, PrefixDef.None, 2, 1, 1, 1 ), 367 );
            paramArray.SetValue ( new OSAEntryParam ( 368, 112, 1, PrefixDef.None, 2, 1, 1, 1 ), 368 );
            paramArray.SetValue ( new OSAEntryParam ( 369, 108, 1, PrefixDef.None, 2, 1, 1, 1 ), 369 );
            paramArray.SetValue ( new OSAEntryParam ( 370, 113, 1, PrefixDef.None, 1, 1, 1, 1 ), 370 );
            paramArray.SetValue ( new OSAEntryParam ( 371, 113, 1, PrefixDef.None, 1, 1, 1, 1 ), 371 );
            paramArray.SetValue ( new ViewParamList ( 372, 33, 1 ), 372 );
            paramArray.SetValue ( new OSAEntryParam ( 373, 113, 1, PrefixDef.None, 1, 1, 1, 1 ), 373 );
            paramArray.SetValue ( new OSAEntryParam ( 374, 108, 1, PrefixDef.None, 2, 1, 1, 1 ), 374 );
            paramArray.SetValue ( new OSAEntryParam ( 375, 113, 1, PrefixDef.None, 1, 1, 1, 1 ), 375 );
            paramArray.SetValue ( new OSAEntryParam ( 376, 108, 1, PrefixDef.None, 2, 1, 1, 1 ), 376 );
            paramArray.SetValue ( new OSAEntryParam ( 377, 113, 1, PrefixDef.None, 1, 1, 1, 1 ), 377 );
            // This loop covers the 22 ids from 378 to 399 and closes the 362 to 399 stretch.
            for ( i = 378; i <= 399; i++ )
            {
                paramArray.SetValue ( new ViewParamList ( i, 125, 1 ), i );
            }
            for ( i = 400; i <= 410; i++ )
            {
                // OSAExtTrrigParam is used only for these 11 ids, 400 to 410. Its fifth argument,
                // 6, appears in no other constructor call in this table.
                paramArray.SetValue ( new OSAExtTrrigParam ( i, 117, 1, PrefixDef.None, 6, 1, 1, 1 ), i );
            }
            for ( i = 411; i <= 421; i++ )
            {
                // This run of 11 ids, 411 to 421, is followed by another run of 11 ViewParamList
                // ids, 422 to 432.
                paramArray.SetValue ( new OSAEntryParam ( i, 118, 1, PrefixDef.None, 0, 1, 1, 1 ), i );
            }
            for ( i = 422; i <= 432; i++ )
            {
                paramArray.SetValue ( new ViewParamList ( i, 125, 1 ), i );
            }
            paramArray.SetValue ( new ViewParamList ( 433, 90, 1 ), 433 );
            paramArray.SetValue ( new ViewParamList ( 434, 125, 1 ), 434 );
            paramArray.SetValue ( new OSAEntryParam ( 435, 111, 1, PrefixDef.None, 0, 1, 1, 1 ), 435 );
            paramArray.SetValue ( new OSAEntryParam ( 436, 111, 1, PrefixDef.None, 0, 1, 1, 1 ), 436 );
            paramArray.SetValue ( new OSAEntryParam ( 437, 112, 1, PrefixDef.None, 2, 1, 1, 1 ), 437 );
            paramArray.SetValue ( new OSAEntryParam ( 438, 113, 1, PrefixDef.None, 1, 1, 1, 1 ), 438 );
            paramArray.SetValue ( new ViewParamList ( 439, 125, 1 ), 439 );
            // Slots 439, 440 and 442 are filled here. Id 441 is not assigned anywhere in this
            // method, so that slot stays null.
            paramArray.SetValue ( new ViewParamList ( 442, 125, 1 ), 442 );
            paramArray.SetValue ( new ViewParamList ( 440, 125, 1 ), 440 );
            paramArray.SetValue ( new ViewParamList ( 576, 125, 1 ), 576 );
            paramArray.SetValue ( new OSAEntryParam ( 577, 113, 1, PrefixDef.None, 1, 1, 1, 1 ), 577 );
            // This is where id 361 is placed, out of sequence between 577 and 578.
            paramArray.SetValue ( new OSAEntryParam ( 361, 113, 1, PrefixDef.None, 1, 1, 1, 1 ), 361 );
            paramArray.SetValue ( new OSAEntryParam ( 578, 113, 1, PrefixDef.None, 1, 1, 1, 1 ), 578 );
            // ViewParamString appears only for ids 443 and 444. It takes an id and one more
            // number.
            paramArray.SetValue ( new ViewParamString ( 443, 0 ), 443 );
            paramArray.SetValue ( new ViewParamString ( 444, 0 ), 444 );
            paramArray.SetValue ( new ViewParamList ( 445, 125, 1 ), 445 );
            paramArray.SetValue ( new OSAEntryParam ( 446, 111, 1, PrefixDef.None, 4, 1, 1, 1 ), 446 );
            paramArray.SetValue ( new OSAEntryParam ( 447, 111, 1, PrefixDef.None, 4, 1, 1, 1 ), 447 );
            // Ids 450 and 451 are written before 448 and 449. The result is the same because every
            // call writes its own index.
            paramArray.SetValue ( new ViewParamNum ( 450, 125, 1 ), 450 );
            paramArray.SetValue ( new ViewParamNum ( 451, 125, 1 ), 451 );
            // OSAEntryParam with fifth argument 5 occurs only for ids 448, 449, 468 and 474.
            paramArray.SetValue ( new OSAEntryParam ( 448, 119, 1, PrefixDef.None, 5, 1, 1, 1 ), 448 );
            paramArray.SetValue ( new OSAEntryParam ( 449, 119, 1, PrefixDef.None, 5, 1, 1, 1 ), 449 );
            paramArray.SetValue ( new ViewParamList ( 452, 125, 1 ), 452 );
            // In the run from 453 to 464 every entry passes 3 as the fifth argument. The ids from
            // 453 to 458 and from 459 to 464 repeat the same pattern of second arguments: 114,
            // 113, 113, 115, 116, 116.
            paramArray.SetValue ( new OSAEntryParam ( 453, 114, 1, PrefixDef.None, 3, 1, 1, 1 ), 453 );
            paramArray.SetValue ( new OSAEntryParam ( 454, 113, 1, PrefixDef.None, 3, 1, 1, 1 ), 454 );
            paramArray.SetValue ( new OSAEntryParam ( 455, 113, 1, PrefixDef.None, 3, 1, 1, 1 ), 455 );
            paramArray.SetValue ( new OSAEntryParam ( 456, 115, 1, PrefixDef.None, 3, 1, 1, 1 ), 456 );
            paramArray.SetValue ( new OSAEntryParam ( 457, 116, 1, PrefixDef.None, 3, 1, 1, 1 ), 457 );
            paramArray.SetValue ( new OSAEntryParam ( 458, 116, 1, PrefixDef.None, 3, 1, 1, 1 ), 458 );
            paramArray.SetValue ( new OSAEntryParam ( 459, 114, 1, PrefixDef.None, 3, 1, 1, 1 ), 459 );
            paramArray.SetValue ( new OSAEntryParam ( 460, 113, 1, PrefixDef.None, 3, 1, 1, 1 ), 460 );
            paramArray.SetValue ( new OSAEntryParam ( 461, 113, 1, PrefixDef.None, 3, 1, 1, 1 ), 461 );
            paramArray.SetValue ( new OSAEntryParam ( 462, 115, 1, PrefixDef.None, 3, 1, 1, 1 ), 462 );
            paramArray.SetValue ( new OSAEntryParam ( 463, 116, 1, PrefixDef.None, 3, 1, 1, 1 ), 463 );
            paramArray.SetValue ( new OSAEntryParam ( 464, 116, 1, PrefixDef.None, 3, 1, 1, 1 ), 464 );
            paramArray.SetValue ( new ViewParamList ( 465, 125, 1 ), 465 );
            paramArray.SetValue ( new OSAEntryParam ( 466, 111, 1, PrefixDef.None, 4, 1, 1, 1 ), 466 );
            // ViewParamDouble takes an id, a PrefixDef and one number, and is used only for 467,
            // 469, 473 and 475. Each of those ids falls among entry and number objects with
            // neighbouring ids.
            paramArray.SetValue ( new ViewParamDouble ( 467, PrefixDef.None, 4 ), 467 );
            paramArray.SetValue ( new ViewParamNum ( 470, 125, 1 ), 470 );
            paramArray.SetValue ( new OSAEntryParam ( 468, 119, 1, PrefixDef.None, 5, 1, 1, 1 ), 468 );
            paramArray.SetValue ( new ViewParamDouble ( 469, PrefixDef.None, 5 ), 469 );
            paramArray.SetValue ( new ViewParamList ( 471, 125, 1 ), 471 );
            paramArray.SetValue ( new OSAEntryParam ( 472, 111, 1, PrefixDef.None, 4, 1, 1, 1 ), 472 );
            paramArray.SetValue ( new ViewParamDouble ( 473, PrefixDef.None, 4 ), 473 );
            paramArray.SetValue ( new ViewParamNum ( 476, 125, 1 ), 476 );
            paramArray.SetValue ( new OSAEntryParam ( 474, 119, 1, PrefixDef.None, 5, 1, 1, 1 ), 474 );
            paramArray.SetValue ( new ViewParamDouble ( 475, PrefixDef.None, 5 ), 475 );
            paramArray.SetValue ( new ViewParamList ( 477, 125, 1 ), 477 );
            paramArray.SetValue ( new OSAEntryParam ( 478, 111, 1, PrefixDef.None, 3, 1, 1, 1 ), 478 );
            paramArray.SetValue ( new OSAEntryParam ( 480, 111, 1, PrefixDef.None, 3, 1, 1, 1 ), 480 );
            paramArray.SetValue ( new ViewParamNum ( 479, 125, 1 ), 479 );
            paramArray.SetValue ( new ViewParamNum ( 481, 125, 1 ), 481 );
            // The ranges 482 to 485, 508 to 513 and 486 to 490 are written out of numeric order.
            // Together with the ids from 491 to 507 and from 514 to 520 below, and 519 set
            // earlier, they fill every slot from 482 to 520.
            for ( i = 482; i <= 485; i++ )
            {
                paramArray.SetValue ( new ViewParamList ( i, 125, 1 ), i );
            }
            for ( i = 508; i <= 513; i++ )
            {
                paramArray.SetValue ( new ViewParamList ( i, 125, 1 ), i );
            }
            for ( i = 486; i <= 490; i++ )
            {
                paramArray.SetValue ( new ViewParamList ( i, 125, 1 ), i );
            }
            paramArray.SetValue ( new OSAEntryParam ( 491, 111, 1, PrefixDef.None, 2, 1, 1, 1 ), 491 );
            paramArray.SetValue ( new ViewParamList ( 492, 125, 1 ), 492 );
            paramArray.SetValue ( new OSAEntryParam ( 493, 111, 1, PrefixDef.None, 2, 1, 1, 1 ), 493 );
            paramArray.SetValue ( new OSAEntryParam ( 494, 111, 1, PrefixDef.None, 2, 1, 1, 1 ), 494 );
            paramArray.SetValue ( new ViewParamList ( 495, 125, 1 ), 495 );
            for ( i = 496; i <= 506; i++ )
            {
                // This run is the only place where ViewParamNum gets 3 as its third argument.
                // Every other ViewParamNum in the table passes 1.
                paramArray.SetValue ( new ViewParamNum ( i, 125, 3 ), i );
            }
            paramArray.SetValue ( new ViewParamNum ( 507, 125, 1 ), 507 );
            for ( i = 514; i <= 516; i++ )
            {
                paramArray.SetValue ( new ViewParamNum ( i, 125, 1 ), i );
            }
            paramArray.SetValue ( new ViewParamList ( 517, 125, 1 ), 517 );
            paramArray.SetValue ( new ViewParamList ( 518, 125, 1 ), 518 );
            paramArray.SetValue ( new ViewParamList ( 520, 125, 1 ), 520 );
            paramArray.SetValue ( new OSAEntryParam ( 521, 113, 1, PrefixDef.None, 2, 1, 1, 1 ), 521 );
            paramArray.SetValue ( new ViewParamList ( 522, 125, 1 ), 522 );
            paramArray.SetValue ( new OSAEntryParam ( 523, 125, 1, PrefixDef.None, 2, 1, 1, 1 ), 523 );
            paramArray.SetValue ( new OSAEntryParam ( 524, 125, 1, PrefixDef.None, 1, 1, 1, 1 ), 524 );
            // Groups of ViewParamList ids, 525 to 528 and 540 to 543, alternate with groups of
            // OSAEntryParam ids, 529 to 534 and 544 to 549, that pass the same argument set.
            for ( i = 525; i <= 528; i++ )
            {
                paramArray.SetValue ( new ViewParamList ( i, 125, 1 ), i );
            }
            for ( i = 529; i <= 534; i++ )
            {
                paramArray.SetValue ( new OSAEntryParam ( i, 125, 1, PrefixDef.None, 2, 1, 1, 1 ), i );
            }
            paramArray.SetValue ( new ViewParamList ( 535, 125, 1 ), 535 );
            paramArray.SetValue ( new OSAEntryParam ( 536, 125, 1, PrefixDef.None, 1, 1, 1, 1 ), 536 );
            paramArray.SetValue ( new ViewParamList ( 537, 125, 1 ), 537 );
            paramArray.SetValue ( new OSAEntryParam ( 538, 125, 1, PrefixDef.None, 2, 1, 1, 1 ), 538 );
            paramArray.SetValue ( new OSAEntryParam ( 539, 125, 1, PrefixDef.None, 1, 1, 1, 1 ), 539 );
            for ( i = 540; i <= 543; i++ )
            {
                paramArray.SetValue ( new ViewParamList ( i, 125, 1 ), i );
            }
            for ( i = 544; i <= 549; i++ )
            {
                paramArray.SetValue ( new OSAEntryParam ( i, 125, 1, PrefixDef.None, 2, 1, 1, 1 ), i );
            }
            // Id 550 differs from its OSAEntryParam neighbours by passing 113 instead of 125 as
            // the second argument.
            paramArray.SetValue ( new OSAEntryParam ( 550, 113, 1, PrefixDef.None, 2, 1, 1, 1 ), 550 );
            for ( i = 551; i <= 553; i++ )
            {
                paramArray.SetValue ( new ViewParamList ( i, 125, 1 ), i );
            }
            // Ids 554 and 555 are the last ViewParamListUnique entries in the table.
            paramArray.SetValue ( new ViewParamListUnique ( 554, 125 ), 554 );
            paramArray.SetValue ( new ViewParamListUnique ( 555, 125 ), 555 );
            paramArray.SetValue ( new ViewParamList ( 556, 125, 1 ), 556 );
            paramArray.SetValue ( new ViewParamList ( 557, 125, 1 ), 557 );
            paramArray.SetValue ( new OSAEntryParam ( 558, 125, 1, PrefixDef.None, 2, 1, 1, 1 ), 558 );
            paramArray.SetValue ( new ViewParamList ( 559, 125, 1 ), 559 );
            paramArray.SetValue ( new OSAEntryParam ( 560, 125, 1, PrefixDef.None, 2, 1, 1, 1 ), 560 );
            paramArray.SetValue ( new OSAEntryParam ( 561, 125, 1, PrefixDef.None, 2, 1, 1, 1 ), 561 );
            for ( i = 562; i <= 565; i++ )
            {
                paramArray.SetValue ( new ViewParamList ( i, 125, 1 ), i );
            }
            // The ids from 566 to 575 are set singly because both the type and the fifth argument
            // change from id to id.
            paramArray.SetValue ( new OSAEntryParam ( 566, 125, 1, PrefixDef.None, 1, 1, 1, 1 ), 566 );
            paramArray.SetValue ( new OSAEntryParam ( 567, 125, 1, PrefixDef.None, 1, 1, 1, 1 ), 567 );
            paramArray.SetValue ( new ViewParamList ( 568, 125, 1 ), 568 );
            paramArray.SetValue ( new OSAEntryParam ( 569, 125, 1, PrefixDef.None, 1, 1, 1, 1 ), 569 );
            paramArray.SetValue ( new OSAEntryParam ( 570, 125, 1, PrefixDef.None, 3, 1, 1, 1 ), 570 );
            paramArray.SetValue ( new OSAEntryParam ( 571, 125, 1, PrefixDef.None, 2, 1, 1, 1 ), 571 );
            paramArray.SetValue ( new OSAEntryParam ( 572, 125, 1, PrefixDef.None, 2, 1, 1, 1 ), 572 );
            paramArray.SetValue ( new OSAEntryParam ( 573, 108, 1, PrefixDef.None, 0, 1, 1, 1 ), 573 );
            paramArray.SetValue ( new OSAEntryParam ( 574, 125, 1, PrefixDef.None, 2, 1, 1, 1 ), 574 );
            paramArray.SetValue ( new OSAEntryParam ( 575, 125, 1, PrefixDef.None, 2, 1, 1, 1 ), 575 );
            // Ids 576 to 578 were already assigned higher up, so this loop continues from 579
            // without leaving a gap.
            for ( i = 579; i <= 583; i++ )
            {
                paramArray.SetValue ( new ViewParamList ( i, 125, 1 ), i );
            }
            for ( i = 584; i <= 586; i++ )
            {
                // These three ids, 584 to 586, pass 113 as the second argument, unlike 587 and 588
                // after them.
                paramArray.SetValue ( new OSAEntryParam ( i, 113, 1, PrefixDef.None, 1, 1, 1, 1 ), i );
            }
            paramArray.SetValue ( new OSAEntryParam ( 587, 125, 1, PrefixDef.None, 1, 1, 1, 1 ), 587 );
            paramArray.SetValue ( new OSAEntryParam ( 588, 125, 1, PrefixDef.None, 1, 1, 1, 1 ), 588 );
            paramArray.SetValue ( new ViewParamList ( 589, 125, 1 ), 589 );
            // Id 607 is the last valid index for an array of length 608.
            paramArray.SetValue ( new ViewParamList ( 607, 125, 1 ), 607 );

            // The cast succeeds because the array was created with ParamBaseView as its element
            // type. A reference conversion of an array does not copy it, so the caller receives
            // this same array. If any SetValue above throws, the exception propagates before this
            // line runs and the out parameter is never assigned.
            ParamViewObject = ( ParamBaseView[] ) paramArray;
        }
    }
}
