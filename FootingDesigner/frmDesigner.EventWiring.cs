/*
 * Connects the designer form's controls to their handlers in one method, AddHandler. It first
 * wires hover enter and leave on menu items, toolbar buttons, check boxes, radio buttons and
 * command buttons, then clicks and state changes, then events from the print document pd, the undo
 * manager m_Urm, the drawing surface dp and the timer tm. Most commands can be reached from a menu
 * item and from a toolbar twin, and both point at the same handler, so either path runs the same
 * code. Shared handlers such as Control_MouseEnter, LayerStatus_Changed and Mode_Changed receive
 * many controls and must work out which one fired from the sender argument. Each line dereferences
 * a field, so AddHandler has to run after those controls and objects exist, and, because +=
 * appends, only once per form.
 */
using System;
using System.Windows.Forms;

namespace FootingDesigner
{
    public partial class frmDesigner : Form
    {
        /// <summary>
        /// Every line uses +=, which appends to the event's invocation list rather than replacing
        /// it, so a second call would make each handler run twice for one event. Handlers attached
        /// to the same event also run in the order they are added below, which matters wherever one
        /// event gets more than one handler.
        /// </summary>
        private void AddHandler()
        {
            /* フォームイベント(MouseWheelは共通) */
            MouseWheel += frmDesign_MouseWheel;

            /* 機能一覧表示(メニュー、ツールバー、ラジオボタン、コマンドボタン) */
            mnuNew.MouseEnter += Control_MouseEnter;
            // Menu items and their toolbar twins are paired here, so hovering either one reaches
            // the same Control_MouseEnter, which receives the hovered item as sender; a control
            // not listed in this block never calls it.
            tbtNew.MouseEnter += Control_MouseEnter;
            mnuOpen.MouseEnter += Control_MouseEnter;
            tbtOpen.MouseEnter += Control_MouseEnter;
            mnuOpenXml.MouseEnter += Control_MouseEnter;
            // The import submenu items, including the mnuImport parent itself, join the same
            // shared hover handler.
            mnuImportBody.MouseEnter += Control_MouseEnter;
            mnuImport.MouseEnter += Control_MouseEnter;
            mnuImportCsv.MouseEnter += Control_MouseEnter;
            mnuImportJdo.MouseEnter += Control_MouseEnter;
            mnuImportWdo.MouseEnter += Control_MouseEnter;
            mnuSave.MouseEnter += Control_MouseEnter;
            tbtSave.MouseEnter += Control_MouseEnter;
            mnuOverWrite.MouseEnter += Control_MouseEnter;
            tbtOverWrite.MouseEnter += Control_MouseEnter;
            mnuPrint.MouseEnter += Control_MouseEnter;
            tbtPrint.MouseEnter += Control_MouseEnter;
            mnuGenerateBaseLines.MouseEnter += Control_MouseEnter;
            mnuInfo.MouseEnter += Control_MouseEnter;
            tbtInfo.MouseEnter += Control_MouseEnter;
            mnuLoad.MouseEnter += Control_MouseEnter;
            tbtLoad.MouseEnter += Control_MouseEnter;
            mnuLicenseKey.MouseEnter += Control_MouseEnter;
            mnuConfig.MouseEnter += Control_MouseEnter;
            mnuParameter.MouseEnter += Control_MouseEnter;
            mnuQuit.MouseEnter += Control_MouseEnter;
            mnuShowAll.MouseEnter += Control_MouseEnter;
            // The link labels lnkCheckOn and lnkCheckOff sit next to mnuShowAll and mnuHideAll as
            // their hover twins, matching how their clicks are wired further down.
            lnkCheckOn.MouseEnter += Control_MouseEnter;
            mnuHideAll.MouseEnter += Control_MouseEnter;
            lnkCheckOff.MouseEnter += Control_MouseEnter;
            mnuShowGrid.MouseEnter += Control_MouseEnter;
            chkGrid.MouseEnter += Control_MouseEnter;
            mnuShowBaseLine.MouseEnter += Control_MouseEnter;
            chkBaseLine.MouseEnter += Control_MouseEnter;
            mnuShowSubLine.MouseEnter += Control_MouseEnter;
            chkSubLine.MouseEnter += Control_MouseEnter;
            mnuShowOutline.MouseEnter += Control_MouseEnter;
            chkOutline.MouseEnter += Control_MouseEnter;
            mnuShowLocation.MouseEnter += Control_MouseEnter;
            chkLocation.MouseEnter += Control_MouseEnter;
            mnuShowLineFooting.MouseEnter += Control_MouseEnter;
            chkLineFooting.MouseEnter += Control_MouseEnter;
            mnuShowPointFooting.MouseEnter += Control_MouseEnter;
            chkPointFooting.MouseEnter += Control_MouseEnter;
            mnuShowSlabArea.MouseEnter += Control_MouseEnter;
            mnuShowSlabBlock.MouseEnter += Control_MouseEnter;
            chkSlab.MouseEnter += Control_MouseEnter;
            mnuShowVentHole.MouseEnter += Control_MouseEnter;
            chkVentHole.MouseEnter += Control_MouseEnter;
            mnuShowAnchorBolt.MouseEnter += Control_MouseEnter;
            chkAnchorBolt.MouseEnter += Control_MouseEnter;
            mnuShowBody.MouseEnter += Control_MouseEnter;
            chkBody.MouseEnter += Control_MouseEnter;
            mnuShowText.MouseEnter += Control_MouseEnter;
            chkText.MouseEnter += Control_MouseEnter;
            // chkCode has hover handlers but no menu twin in this list; mnuShowCode is instead
            // tied to a context menu item through PerformClick further down.
            chkCode.MouseEnter += Control_MouseEnter;
            mnuSelectArea.MouseEnter += Control_MouseEnter;
            // The tdb-prefixed toolbar drop-down buttons get hover handlers, while the area,
            // multi, measure and zoom commands themselves are wired to Click on the tmn-prefixed
            // items in later blocks.
            tdbSelectArea.MouseEnter += Control_MouseEnter;
            mnuAreaMove.MouseEnter += Control_MouseEnter;
            tmnAreaMove.MouseEnter += Control_MouseEnter;
            mnuAreaCopy.MouseEnter += Control_MouseEnter;
            tmnAreaCopy.MouseEnter += Control_MouseEnter;
            mnuAreaDelete.MouseEnter += Control_MouseEnter;
            tmnAreaDelete.MouseEnter += Control_MouseEnter;
            mnuSelectMulti.MouseEnter += Control_MouseEnter;
            tdbSelectMulti.MouseEnter += Control_MouseEnter;
            mnuMultiMove.MouseEnter += Control_MouseEnter;
            tmnMultiMove.MouseEnter += Control_MouseEnter;
            mnuMultiCopy.MouseEnter += Control_MouseEnter;
            tmnMultiCopy.MouseEnter += Control_MouseEnter;
            mnuMultiDelete.MouseEnter += Control_MouseEnter;
            tmnMultiDelete.MouseEnter += Control_MouseEnter;
            mnuStretch.MouseEnter += Control_MouseEnter;
            tbtStretch.MouseEnter += Control_MouseEnter;
            mnuUndo.MouseEnter += Control_MouseEnter;
            tbtUndo.MouseEnter += Control_MouseEnter;
            mnuRedo.MouseEnter += Control_MouseEnter;
            tbtRedo.MouseEnter += Control_MouseEnter;
            mnuCalcFooting.MouseEnter += Control_MouseEnter;
            tmnCalcFooting.MouseEnter += Control_MouseEnter;
            mnuOutputResult.MouseEnter += Control_MouseEnter;
            tmnOutputResult.MouseEnter += Control_MouseEnter;
            mnuDesignLoad.MouseEnter += Control_MouseEnter;
            tmnDesignLoad.MouseEnter += Control_MouseEnter;
            mnuStress.MouseEnter += Control_MouseEnter;
            tmnStress.MouseEnter += Control_MouseEnter;
            mnuDrawing.MouseEnter += Control_MouseEnter;
            tbtDrawing.MouseEnter += Control_MouseEnter;
            mnuList.MouseEnter += Control_MouseEnter;
            tbtList.MouseEnter += Control_MouseEnter;
            mnuEstimate.MouseEnter += Control_MouseEnter;
            tbtEstimate.MouseEnter += Control_MouseEnter;
            mnuInitializeFooting.MouseEnter += Control_MouseEnter;
            mnu3D.MouseEnter += Control_MouseEnter;
            mnuMeasure.MouseEnter += Control_MouseEnter;
            tdbMeasure.MouseEnter += Control_MouseEnter;
            mnuDistanceFromLtoL.MouseEnter += Control_MouseEnter;
            tmnDistanceFromLtoL.MouseEnter += Control_MouseEnter;
            mnuDistanceFromPtoP.MouseEnter += Control_MouseEnter;
            tmnDistanceFromPtoP.MouseEnter += Control_MouseEnter;
            mnuAngle.MouseEnter += Control_MouseEnter;
            tmnAngle.MouseEnter += Control_MouseEnter;
            mnuArea.MouseEnter += Control_MouseEnter;
            tmnArea.MouseEnter += Control_MouseEnter;
            mnuZoom.MouseEnter += Control_MouseEnter;
            tdbZoom.MouseEnter += Control_MouseEnter;
            mnuAreaZoom.MouseEnter += Control_MouseEnter;
            tmnAreaZoom.MouseEnter += Control_MouseEnter;
            mnuDisplayAll.MouseEnter += Control_MouseEnter;
            tmnDisplayAll.MouseEnter += Control_MouseEnter;
            mnuManual.MouseEnter += Control_MouseEnter;
            mnuDocument.MouseEnter += Control_MouseEnter;
            mnuTutorialVideo.MouseEnter += Control_MouseEnter;
            mnuVersion.MouseEnter += Control_MouseEnter;
            // Radio buttons and command buttons end the list, so the input panel's controls join
            // the same hover handler as the menus.
            rdoGrid.MouseEnter += Control_MouseEnter;
            rdoBaseLine.MouseEnter += Control_MouseEnter;
            rdoSubLine.MouseEnter += Control_MouseEnter;
            rdoOutline.MouseEnter += Control_MouseEnter;
            rdoLineFooting.MouseEnter += Control_MouseEnter;
            rdoPointFooting.MouseEnter += Control_MouseEnter;
            rdoSlab.MouseEnter += Control_MouseEnter;
            rdoVentHole.MouseEnter += Control_MouseEnter;
            rdoAnchorBolt.MouseEnter += Control_MouseEnter;
            rdoBody.MouseEnter += Control_MouseEnter;
            rdoText.MouseEnter += Control_MouseEnter;
            btnAdd.MouseEnter += Control_MouseEnter;
            btnEdit.MouseEnter += Control_MouseEnter;
            btnMove.MouseEnter += Control_MouseEnter;
            btnCopy.MouseEnter += Control_MouseEnter;
            btnDelete.MouseEnter += Control_MouseEnter;

            /* 機能一覧非表示(メニュー、ツールバー、ラジオボタン、コマンドボタン) */
            mnuNew.MouseLeave += Control_MouseLeave;
            // Leave handlers follow the enter list so that whatever Control_MouseEnter did for a
            // control can be undone by Control_MouseLeave when the pointer exits; a control added
            // to the enter list but not here only ever gets the enter side of the pair.
            tbtNew.MouseLeave += Control_MouseLeave;
            mnuOpen.MouseLeave += Control_MouseLeave;
            tbtOpen.MouseLeave += Control_MouseLeave;
            mnuOpenXml.MouseLeave += Control_MouseLeave;
            mnuImportBody.MouseLeave += Control_MouseLeave;
            mnuImportCsv.MouseLeave += Control_MouseLeave;
            mnuImport.MouseLeave += Control_MouseLeave;
            mnuImportCsv.MouseLeave += Control_MouseLeave;
            mnuImportJdo.MouseLeave += Control_MouseLeave;
            mnuImportWdo.MouseLeave += Control_MouseLeave;
            mnuSave.MouseLeave += Control_MouseLeave;
            tbtSave.MouseLeave += Control_MouseLeave;
            mnuOverWrite.MouseLeave += Control_MouseLeave;
            tbtOverWrite.MouseLeave += Control_MouseLeave;
            mnuPrint.MouseLeave += Control_MouseLeave;
            tbtPrint.MouseLeave += Control_MouseLeave;
            mnuGenerateBaseLines.MouseLeave += Control_MouseLeave;
            mnuInfo.MouseLeave += Control_MouseLeave;
            tbtInfo.MouseLeave += Control_MouseLeave;
            mnuLoad.MouseLeave += Control_MouseLeave;
            tbtLoad.MouseLeave += Control_MouseLeave;
            mnuLicenseKey.MouseLeave += Control_MouseLeave;
            mnuConfig.MouseLeave += Control_MouseLeave;
            mnuParameter.MouseLeave += Control_MouseLeave;
            mnuQuit.MouseLeave += Control_MouseLeave;
            mnuShowAll.MouseLeave += Control_MouseLeave;
            lnkCheckOn.MouseLeave += Control_MouseLeave;
            mnuHideAll.MouseLeave += Control_MouseLeave;
            lnkCheckOff.MouseLeave += Control_MouseLeave;
            mnuShowGrid.MouseLeave += Control_MouseLeave;
            chkGrid.MouseLeave += Control_MouseLeave;
            mnuShowBaseLine.MouseLeave += Control_MouseLeave;
            chkBaseLine.MouseLeave += Control_MouseLeave;
            mnuShowSubLine.MouseLeave += Control_MouseLeave;
            chkSubLine.MouseLeave += Control_MouseLeave;
            mnuShowOutline.MouseLeave += Control_MouseLeave;
            chkOutline.MouseLeave += Control_MouseLeave;
            mnuShowLocation.MouseLeave += Control_MouseLeave;
            chkLocation.MouseLeave += Control_MouseLeave;
            mnuShowLineFooting.MouseLeave += Control_MouseLeave;
            chkLineFooting.MouseLeave += Control_MouseLeave;
            mnuShowPointFooting.MouseLeave += Control_MouseLeave;
            chkPointFooting.MouseLeave += Control_MouseLeave;
            mnuShowSlabArea.MouseLeave += Control_MouseLeave;
            mnuShowSlabBlock.MouseLeave += Control_MouseLeave;
            chkSlab.MouseLeave += Control_MouseLeave;
            mnuShowVentHole.MouseLeave += Control_MouseLeave;
            chkVentHole.MouseLeave += Control_MouseLeave;
            mnuShowAnchorBolt.MouseLeave += Control_MouseLeave;
            chkAnchorBolt.MouseLeave += Control_MouseLeave;
            mnuShowBody.MouseLeave += Control_MouseLeave;
            chkBody.MouseLeave += Control_MouseLeave;
            mnuShowText.MouseLeave += Control_MouseLeave;
            chkText.MouseLeave += Control_MouseLeave;
            chkCode.MouseLeave += Control_MouseLeave;
            mnuSelectArea.MouseLeave += Control_MouseLeave;
            tdbSelectArea.MouseLeave += Control_MouseLeave;
            mnuAreaMove.MouseLeave += Control_MouseLeave;
            tmnAreaMove.MouseLeave += Control_MouseLeave;
            mnuAreaCopy.MouseLeave += Control_MouseLeave;
            tmnAreaCopy.MouseLeave += Control_MouseLeave;
            mnuAreaDelete.MouseLeave += Control_MouseLeave;
            tmnAreaDelete.MouseLeave += Control_MouseLeave;
            mnuSelectMulti.MouseLeave += Control_MouseLeave;
            tdbSelectMulti.MouseLeave += Control_MouseLeave;
            mnuMultiMove.MouseLeave += Control_MouseLeave;
            tmnMultiMove.MouseLeave += Control_MouseLeave;
            mnuMultiCopy.MouseLeave += Control_MouseLeave;
            tmnMultiCopy.MouseLeave += Control_MouseLeave;
            mnuMultiDelete.MouseLeave += Control_MouseLeave;
            tmnMultiDelete.MouseLeave += Control_MouseLeave;
            mnuStretch.MouseLeave += Control_MouseLeave;
            tbtStretch.MouseLeave += Control_MouseLeave;
            mnuUndo.MouseLeave += Control_MouseLeave;
            tbtUndo.MouseLeave += Control_MouseLeave;
            mnuRedo.MouseLeave += Control_MouseLeave;
            tbtRedo.MouseLeave += Control_MouseLeave;
            mnuCalcFooting.MouseLeave += Control_MouseLeave;
            tmnCalcFooting.MouseLeave += Control_MouseLeave;
            mnuOutputResult.MouseLeave += Control_MouseLeave;
            tmnOutputResult.MouseLeave += Control_MouseLeave;
            mnuDesignLoad.MouseLeave += Control_MouseLeave;
            tmnDesignLoad.MouseLeave += Control_MouseLeave;
            mnuStress.MouseLeave += Control_MouseLeave;
            tmnStress.MouseLeave += Control_MouseLeave;
            mnuDrawing.MouseLeave += Control_MouseLeave;
            tbtDrawing.MouseLeave += Control_MouseLeave;
            mnuList.MouseLeave += Control_MouseLeave;
            tbtList.MouseLeave += Control_MouseLeave;
            mnuEstimate.MouseLeave += Control_MouseLeave;
            tbtEstimate.MouseLeave += Control_MouseLeave;
            mnuInitializeFooting.MouseLeave += Control_MouseLeave;
            mnu3D.MouseLeave += Control_MouseLeave;
            mnuMeasure.MouseLeave += Control_MouseLeave;
            tdbMeasure.MouseLeave += Control_MouseLeave;
            mnuDistanceFromLtoL.MouseLeave += Control_MouseLeave;
            tmnDistanceFromLtoL.MouseLeave += Control_MouseLeave;
            mnuDistanceFromPtoP.MouseLeave += Control_MouseLeave;
            tmnDistanceFromPtoP.MouseLeave += Control_MouseLeave;
            mnuAngle.MouseLeave += Control_MouseLeave;
            tmnAngle.MouseLeave += Control_MouseLeave;
            mnuArea.MouseLeave += Control_MouseLeave;
            tmnArea.MouseLeave += Control_MouseLeave;
            mnuZoom.MouseLeave += Control_MouseLeave;
            tdbZoom.MouseLeave += Control_MouseLeave;
            mnuAreaZoom.MouseLeave += Control_MouseLeave;
            tmnAreaZoom.MouseLeave += Control_MouseLeave;
            mnuDisplayAll.MouseLeave += Control_MouseLeave;
            tmnDisplayAll.MouseLeave += Control_MouseLeave;
            mnuManual.MouseLeave += Control_MouseLeave;
            mnuDocument.MouseLeave += Control_MouseLeave;
            mnuTutorialVideo.MouseLeave += Control_MouseLeave;
            mnuVersion.MouseLeave += Control_MouseLeave;
            rdoGrid.MouseLeave += Control_MouseLeave;
            rdoBaseLine.MouseLeave += Control_MouseLeave;
            rdoSubLine.MouseLeave += Control_MouseLeave;
            rdoOutline.MouseLeave += Control_MouseLeave;
            rdoLineFooting.MouseLeave += Control_MouseLeave;
            rdoPointFooting.MouseLeave += Control_MouseLeave;
            rdoSlab.MouseLeave += Control_MouseLeave;
            rdoVentHole.MouseLeave += Control_MouseLeave;
            rdoAnchorBolt.MouseLeave += Control_MouseLeave;
            rdoBody.MouseLeave += Control_MouseLeave;
            rdoText.MouseLeave += Control_MouseLeave;
            btnAdd.MouseLeave += Control_MouseLeave;
            btnEdit.MouseLeave += Control_MouseLeave;
            btnMove.MouseLeave += Control_MouseLeave;
            btnCopy.MouseLeave += Control_MouseLeave;
            btnDelete.MouseLeave += Control_MouseLeave;

            /* タブページ */
            tab.SelectedIndexChanged += tab_SelectedIndexChanged;

            /* 入力支援焦点 */
            tcbSnap.SelectedIndexChanged += tcbSnap_SelectedIndexChanged;

            /* 基礎入力(ラジオボタン) */
            rdoBaseLine.CheckedChanged += Mode_Changed;
            // Mode_Changed listens on CheckedChanged, which a radio group raises both for the
            // button that becomes checked and for the one that is cleared; switching from
            // rdoBaseLine to rdoSubLine calls it twice, once per sender, so the handler has to
            // look at the sender's Checked. rdoSlab and rdoBody are not in this list: they get
            // Click handlers of their own below, which run on every click, even on a button
            // already checked, and not when Checked is set from code.
            rdoSubLine.CheckedChanged += Mode_Changed;
            rdoOutline.CheckedChanged += Mode_Changed;
            rdoLocation.CheckedChanged += Mode_Changed;
            rdoLineFooting.CheckedChanged += Mode_Changed;
            rdoPointFooting.CheckedChanged += Mode_Changed;
            rdoVentHole.CheckedChanged += Mode_Changed;
            rdoAnchorBolt.CheckedChanged += Mode_Changed;
            rdoText.CheckedChanged += Mode_Changed;

            /* 下部入力(コマンドボタン) */
            btnAdd.Click += btnAdd_Click;
            // Unlike the hover handlers, each command button has a dedicated Click handler, so no
            // sender check is needed to tell them apart.
            btnEdit.Click += btnEdit_Click;
            btnMove.Click += btnMove_Click;
            btnCopy.Click += btnCopy_Click;
            btnDelete.Click += btnDelete_Click;

            /* 床版入力(ラジオボタン) */
            rdoSlab.Click += rdoSlab_Click;

            /* 下部躯体入力(ラジオボタン) */
            rdoBody.Click += rdoBody_Click;

            /* 表示状態切り替え */
            mnuShowAll.Click += mnuShowAll_Click;
            // lnkCheckOn and lnkCheckOff reuse the menu handlers, so the link labels and the
            // show-all and hide-all menu items run the same code.
            lnkCheckOn.Click += mnuShowAll_Click;
            mnuHideAll.Click += mnuHideAll_Click;
            lnkCheckOff.Click += mnuHideAll_Click;
            // LayerStatus_Changed is hooked to Click on every menu item and on chkGrid,
            // chkAnchorBolt and chkText, but to CheckedChanged on the other check boxes.
            // CheckedChanged also fires when Checked is assigned from code, Click only on a user
            // click, so setting chkBaseLine.Checked runs the handler while setting chkGrid.Checked
            // does not. On a user click a CheckBox toggles Checked before raising Click, so both
            // routes see the new value.
            mnuShowGrid.Click += LayerStatus_Changed;
            chkGrid.Click += LayerStatus_Changed;
            mnuShowBaseLine.Click += LayerStatus_Changed;
            chkBaseLine.CheckedChanged += LayerStatus_Changed;
            mnuShowSubLine.Click += LayerStatus_Changed;
            chkSubLine.CheckedChanged += LayerStatus_Changed;
            mnuShowOutline.Click += LayerStatus_Changed;
            chkOutline.CheckedChanged += LayerStatus_Changed;
            mnuShowLocation.Click += LayerStatus_Changed;
            chkLocation.CheckedChanged += LayerStatus_Changed;
            mnuShowLineFooting.Click += LayerStatus_Changed;
            chkLineFooting.CheckedChanged += LayerStatus_Changed;
            mnuShowPointFooting.Click += LayerStatus_Changed;
            chkPointFooting.CheckedChanged += LayerStatus_Changed;
            mnuShowSlabArea.Click += LayerStatus_Changed;
            mnuShowSlabBlock.Click += LayerStatus_Changed;
            // mnuShowSlabArea and mnuShowSlabBlock are two menu entries, while chkSlab is the one
            // check box for slabs; all three report to LayerStatus_Changed.
            chkSlab.CheckedChanged += LayerStatus_Changed;
            mnuShowVentHole.Click += LayerStatus_Changed;
            chkVentHole.CheckedChanged += LayerStatus_Changed;
            mnuShowAnchorBolt.Click += LayerStatus_Changed;
            chkAnchorBolt.Click += LayerStatus_Changed;
            mnuShowBody.Click += LayerStatus_Changed;
            chkBody.CheckedChanged += LayerStatus_Changed;
            mnuShowText.Click += LayerStatus_Changed;
            chkText.Click += LayerStatus_Changed;
            // The context items ctmShowCode, ctmShowNL and ctmShowNS each get two Click handlers,
            // LayerStatus_Changed here and a specific one a few lines down. Because handlers run
            // in subscription order, LayerStatus_Changed runs first for each click of these items;
            // moving these three lines after the specific ones reverses that order.
            ctmShowCode.Click += LayerStatus_Changed;
            ctmShowNL.Click += LayerStatus_Changed;
            ctmShowNS.Click += LayerStatus_Changed;
            // chkCode is the only layer check box here that does not report to
            // LayerStatus_Changed; its CheckedChanged goes to a handler of its own.
            chkCode.CheckedChanged += chkCode_CheckedChanged;
            ctmShowCode.Click += ctmShowCode_Click;
            // ctmShowNL and ctmShowNS share ctmShowAxForce_Click, so that handler tells ctmShowNL
            // from ctmShowNS by the sender.
            ctmShowNL.Click += ctmShowAxForce_Click;
            ctmShowNS.Click += ctmShowAxForce_Click;
            // ctmHideCode has only its own handler and, unlike the three show items, does not pass
            // through LayerStatus_Changed.
            ctmHideCode.Click += ctmHideCode_Click;
            // The View menu's 符号, 長期軸力 and 短期軸力 click their twins above, so the handlers
            // see the senders they tell apart.
            mnuShowCode.Click += (s, e) => ctmShowCode.PerformClick();
            // PerformClick raises the context item's Click, running both handlers stacked on it in
            // their order, and does so only while that item is enabled, so disabling the context
            // item also silences its View menu twin. The lambdas ignore their own sender and
            // arguments, and since they are anonymous they cannot later be removed with -=.
            mnuShowNL.Click += (s, e) => ctmShowNL.PerformClick();
            mnuShowNS.Click += (s, e) => ctmShowNS.PerformClick();

            /* 床版コンテキストメニュー */
            ctmSlabArea.Click += ctmSlabArea_Click;
            // ctmSlabBlockRectangle reports to ctmSlabRectangle_Click; the item and handler names
            // differ, so trace it by the handler name.
            ctmSlabBlockRectangle.Click += ctmSlabRectangle_Click;
            ctmColumn.Click += ctmColumn_Click;
            ctmWall.Click += ctmWall_Click;
            ctmFloorLoad.Click += ctmFloorLoad_Click;
            ctmStartAndEnd.Click += ctmStartAndEnd_Click;
            ctmStartAndLength.Click += ctmStartAndLength_Click;
            // The P and N move and copy items each have a separate handler rather than a shared
            // one, so no sender check separates them.
            ctmPMove.Click += ctmPMove_Click;
            ctmNMove.Click += ctmNMove_Click;
            ctmPCopy.Click += ctmPCopy_Click;
            ctmNCopy.Click += ctmNCopy_Click;

            /* ファイルメニュー */
            mnuNew.Click += mnuNew_Click;
            // Menu item and toolbar button go to the same handler, which keeps each File command
            // identical whichever control starts it.
            tbtNew.Click += mnuNew_Click;
            mnuOpen.Click += mnuOpen_Click;
            tbtOpen.Click += mnuOpen_Click;
            mnuOpenXml.Click += mnuOpenXml_Click;
            mnuImportBody.Click += mnuImportBody_Click;
            mnuImportCsv.Click += mnuImportCsv_Click;
            mnuImportJdo.Click += mnuImportJdo_Click;
            mnuImportWdo.Click += mnuImportWdo_Click;
            mnuSave.Click += mnuSave_Click;
            tbtSave.Click += mnuSave_Click;
            mnuOverWrite.Click += mnuOverWrite_Click;
            tbtOverWrite.Click += mnuOverWrite_Click;
            mnuPrint.Click += mnuPrint_Click;
            tbtPrint.Click += mnuPrint_Click;
            mnuInfo.Click += mnuInfo_Click;
            tbtInfo.Click += mnuInfo_Click;
            mnuLoad.Click += mnuLoad_Click;
            tbtLoad.Click += mnuLoad_Click;
            mnuLicenseKey.Click += mnuLicenseKey_Click;
            mnuConfig.Click += mnuConfig_Click;
            mnuParameter.Click += mnuParameter_Click;
            // The three recent-file slots share mnuRecentFile_Click; the explicit new EventHandler
            // form is equivalent to the method-group form used elsewhere, and the handler has to
            // tell the slots apart by the sender.
            mnuRecentFile0.Click += new System.EventHandler(this.mnuRecentFile_Click);
            mnuRecentFile1.Click += new System.EventHandler(this.mnuRecentFile_Click);
            mnuRecentFile2.Click += new System.EventHandler(this.mnuRecentFile_Click);
            mnuQuit.Click += mnuQuit_Click;

            /* 編集メニュー */
            mnuGenerateBaseLines.Click += mnuGenerateBaseLines_Click;
            // mnuSelectArea, tdbSelectArea, mnuSelectMulti and tdbSelectMulti got hover handlers
            // above but no Click here; the move, copy and delete items wired in these lines carry
            // the commands.
            mnuAreaMove.Click += mnuAreaMove_Click;
            tmnAreaMove.Click += mnuAreaMove_Click;
            mnuAreaCopy.Click += mnuAreaCopy_Click;
            tmnAreaCopy.Click += mnuAreaCopy_Click;
            mnuAreaDelete.Click += mnuAreaDelete_Click;
            tmnAreaDelete.Click += mnuAreaDelete_Click;
            mnuMultiMove.Click += mnuMultiMove_Click;
            tmnMultiMove.Click += mnuMultiMove_Click;
            mnuMultiCopy.Click += mnuMultiCopy_Click;
            tmnMultiCopy.Click += mnuMultiCopy_Click;
            mnuMultiDelete.Click += mnuMultiDelete_Click;
            tmnMultiDelete.Click += mnuMultiDelete_Click;
            // Stretch, Undo and Redo each pair a menu item with a toolbar button on one handler.
            mnuStretch.Click += mnuStretch_Click;
            tbtStretch.Click += mnuStretch_Click;
            mnuUndo.Click += mnuUndo_Click;
            tbtUndo.Click += mnuUndo_Click;
            mnuRedo.Click += mnuRedo_Click;
            tbtRedo.Click += mnuRedo_Click;

            /* 解析メニュー */
            mnuCalc.Click += mnuCalc_Click;
            // tdbCalc, unlike the other tdb drop-down buttons, gets a Click handler, shared with
            // mnuCalc, while tmnCalcFooting runs mnuCalcFooting_Click.
            tdbCalc.Click += mnuCalc_Click;
            mnuCalcFooting.Click += mnuCalcFooting_Click;
            tmnCalcFooting.Click += mnuCalcFooting_Click;
            mnuOutputResult.Click += mnuOutputResult_Click;
            tmnOutputResult.Click += mnuOutputResult_Click;

            /* 設計メニュー */
            mnuDesignLoad.Click += mnuDesignLoad_Click;
            // Design commands follow the same pairing of a menu item with a tmn toolbar item on
            // one handler.
            tmnDesignLoad.Click += mnuDesignLoad_Click;
            mnuStress.Click += mnuStress_Click;
            tmnStress.Click += mnuStress_Click;

            /* 作図メニュー */
            mnuDrawing.Click += mnuDrawing_Click;
            tbtDrawing.Click += mnuDrawing_Click;
            mnuList.Click += mnuList_Click;
            tbtList.Click += mnuList_Click;
            mnuEstimate.Click += mnuEstimate_Click;
            tbtEstimate.Click += mnuEstimate_Click;
            // mnuInitializeFooting has no toolbar twin wired here and is reached from the menu.
            mnuInitializeFooting.Click += mnuInitializeFooting_Click;

            /* 3次元表示メニュー */
            mnu3D.Click += mnu3D_Click;
            // tbt3D shares mnu3D_Click, though only mnu3D was given hover handlers above.
            tbt3D.Click += mnu3D_Click;

            /* 測定メニュー */
            mnuDistanceFromLtoL.Click += mnuDistanceFromLtoL_Click;
            // Each measuring command is wired from both its menu item and its tmn item; the end of
            // a measurement comes back later through dp.FinishMeasuring, subscribed near the end
            // of this method.
            tmnDistanceFromLtoL.Click += mnuDistanceFromLtoL_Click;
            mnuDistanceFromPtoP.Click += mnuDistanceFromPtoP_Click;
            tmnDistanceFromPtoP.Click += mnuDistanceFromPtoP_Click;
            mnuAngle.Click += mnuAngle_Click;
            tmnAngle.Click += mnuAngle_Click;
            mnuArea.Click += mnuArea_Click;
            tmnArea.Click += mnuArea_Click;

            /* ズームメニュー */
            mnuAreaZoom.Click += mnuAreaZoom_Click;
            // Zoom has two commands, area zoom and display all, each shared between a menu item
            // and a toolbar item.
            tmnAreaZoom.Click += mnuAreaZoom_Click;
            mnuDisplayAll.Click += mnuDisplayAll_Click;
            tmnDisplayAll.Click += mnuDisplayAll_Click;

            /* ヘルプメニュー */
            mnuManual.Click += mnuManual_Click;
            // Help items have no toolbar twins here; the toolbar's news button is wired next, with
            // tbtNews_Click.
            mnuDocument.Click += mnuDocument_Click;
            mnuTutorialVideo.Click += mnuTutorialVideo_Click;
            mnuVersion.Click += mnuVersion_Click;

            /* 新着情報 */
            tbtNews.Click += tbtNews_Click;

            /* 印刷ページ設定イベント */
            pd.PrintPage += pd_PrintPage;

            /* Undo、Redo */
            m_Urm.UndoStackChanged += Urm_UndoStackChanged;
            // Undo and redo stacks raise separate change events, each with its own handler. After
            // this the drawing surface dp is wired: mouse events first, then events reporting
            // finished drawing, selection, moves and copies, then the BeforeAdd events for the
            // point, line, rectangle, polygon and string arrays, and last the timer's Tick.
            m_Urm.RedoStackChanged += Urm_RedoStackChanged;

            /* マウスクリック */
            dp.MouseClick += dp_MouseClick;

            /* マウスの移動 */
            dp.MouseMove += dp_MouseMove;

            /* マウス押上 */
            dp.MouseUp += dp_MouseUp;

            /* 基礎外周線の入力終了 */
            dp.BaseLineDrawn += dp_BaseLineDrawn;

            /* 基礎外周線の部材選択 */
            dp.BaseLineSelected += dp_BaseLineSelected;

            /* 床版、下部躯体の端点の入力終了 */
            dp.PointDrawn += dp_PointDrawn;

            /* 床版端点の部材選択 */
            dp.PointSelected += dp_PointSelected;

            /* 床版端点の平行移動完了 */
            dp.PointMoved += dp_PointMoved;

            /* 床版端点の平行複写完了 */
            dp.PointCopied += dp_PointCopied;

            /* 床版開口、下部躯体部材、構造図線分の入力終了 */
            dp.LineDrawn += dp_LineDrawn;

            /* 床版開口始点指示 */
            dp.LineStartPointed += dp_LineStartPointed;

            /* 床版開口の部材選択 */
            dp.LineSelected += dp_LineSelected;

            /* 床版開口の平行移動完了 */
            dp.LineMoved += dp_LineMoved;

            /* 床版開口、下部躯体部材、構造図線分、構造図矩形の平行複写完了 */
            dp.LineCopied += dp_LineCopied;

            /* 基礎、下部躯体の矩形入力終了 */
            dp.RectangleDrawn += dp_RectangleDrawn;

            /* 構造図多角形入力終了 */
            dp.PolygonDrawn += dp_PolygonDrawn;

            /* 構造図多角形の部材選択 */
            dp.PolygonSelected += dp_PolygonSelected;

            /* 構造図文字列の部材選択 */
            dp.StringSelected += dp_StringSelected;

            /* 基礎点、換気口点、アンカーボルト点、基礎線、換気口線、基礎矩形、構造図の部材選択 */
            dp.ObjectSelected += dp_ObjectSelected;

            /* 点配列の追加直前 */
            dp.PointsBeforeAdd += dp_PointsBeforeAdd;

            /* 線配列の追加直前 */
            dp.LinesBeforeAdd += dp_LinesBeforeAdd;

            /* 矩形配列の追加直前 */
            dp.RectanglesBeforeAdd += dp_RectanglesBeforeAdd;

            /* 多角形配列の追加直前 */
            dp.PolygonsBeforeAdd += dp_PolygonsBeforeAdd;

            /* 文字列配列の追加直前 */
            dp.StringsBeforeAdd += dp_StringsBeforeAdd;

            /* 測定終了 */
            dp.FinishMeasuring += dp_FinishMeasuring;

            /* タイマクロックイベント */
            tm.Tick += tm_Tick;
        }
    }
}
