/*
 * Shows a modal dialog announcing the last season's rank reward, claims the reward from the server
 * when OK is pressed, and grants it locally. Show fills the description and up to two reward slots
 * from a RankRangeAns.RankReward. OnBtnOK starts Process_RewardReq, which sends the request and
 * waits for OnRewardAns to store the answer in _ans. It then either pays the reward or shows an
 * error. Both paths end in showNextPopup, which releases the modal state and shows a season-reset
 * notice whose OK button destroys this dialog. _isTower selects the request's rank number and
 * whether tower progress is cleared.
 */
using UnityEngine;
using System.Collections;
using obritia.Game;
using PridaRix;

public class RankingRewardDialog : MonoBehaviour
{
    public UIButton _btnTitle;
    public UIButton _btnOK;
    public SpriteText _textDesc;
    public UIButton[] _itemObjs;

    private bool _isTower;
    private RankRangeAns.RankReward _reward;
    /// <summary>
    /// Set while a reward request is running, so repeated OK presses don't start a second request.
    /// </summary>
    private bool _isInProcess;
    private RankRewardAns _ans;

//----------------------------

    void Awake()
    {
        _btnTitle.Text = TorchStringTable.Instance.GetString("last_ranking_reward", true);
        _btnOK.Text = TorchStringTable.Instance.GetString("reward_recv", true);
    }

    public void Show(bool isTower, RankRangeAns.RankReward rankReward)
    {
        uint rank = rankReward.lastRank;
        uint rewardBp = rankReward.rewardBp;
        uint rewardGem = rankReward.rewardGem;

        _isTower = isTower;
        _reward = rankReward;

        // Registers the dialog as top-most with a back handler that only shows a notice, so the
        // back button never closes it.
        UIRootController.ShowLikeModal(transform, true);
        UIManager.instance.SetTopMostCtrl(transform, OnClickBackButton);
        // Reparents the dialog under the first UI camera, resets its rotation and places it 2
        // units forward along the camera's axis.
        transform.parent = UIManager.instance.uiCameras[0].camera.transform;
        transform.localRotation = Quaternion.identity;
        transform.localPosition = Vector3.forward * 2;

        string desc = string.Format(TorchStringTable.Instance.GetString("rank_reward_a", true), rank);
        _textDesc.Text = desc;

        // Slot 0 shows a single currency, with BP taking precedence: when both rewardBp and
        // rewardGem are positive, only BP is displayed, matching what payReward grants.
        if(rewardBp > 0)
        {
            TorchItemDef.ItemData itemData = JDItemTable.GetItemData(TorchItemDef.ItemType.BP);
            GameObject icon = InvenMenuController.CreateItemIconObject(itemData);
            icon.transform.parent = _itemObjs[0].transform;
            icon.transform.localPosition = Vector3.forward * -0.1f;
            icon.transform.localRotation = Quaternion.identity;
            _itemObjs[0].GetComponent<UIButton>().Text = TorchColorTag.ColoredItemName(itemData.grade, itemData.displayName, rewardBp);
        }
        else if(rewardGem > 0)
        {
            TorchItemDef.ItemData itemData = JDItemTable.GetItemData(TorchItemDef.ItemType.Gem);
            GameObject icon = InvenMenuController.CreateItemIconObject(itemData);
            icon.transform.parent = _itemObjs[0].transform;
            icon.transform.localPosition = Vector3.forward * -0.1f;
            icon.transform.localRotation = Quaternion.identity;
            _itemObjs[0].GetComponent<UIButton>().Text = TorchColorTag.ColoredItemName(itemData.grade, itemData.displayName, rewardGem);
        }

        // Slot 1 stays hidden unless the reward has an item type that the item table knows.
        _itemObjs[1].gameObject.SetActiveRecursively(false);

        if(rankReward.itemType > 0)
        {
            TorchItemDef.ItemData itemData = JDItemTable.GetItemData((TorchItemDef.ItemType)rankReward.itemType);

            if(null != itemData)
            {
                _itemObjs[1].gameObject.SetActiveRecursively(true);

                GameObject icon = InvenMenuController.CreateItemIconObject(itemData);
                icon.transform.parent = _itemObjs[1].transform;
                icon.transform.localPosition = Vector3.forward * -0.1f;
                icon.transform.localRotation = Quaternion.identity;
                _itemObjs[1].GetComponent<UIButton>().Text = TorchColorTag.ColoredItemName(itemData.grade, itemData.displayName, rankReward.stackCount, false);

                // When the item slot is shown, both slots shift left together by 78 units.
                _itemObjs[0].transform.localPosition += Vector3.left * 78;
                _itemObjs[1].transform.localPosition += Vector3.left * 78;
            }
        }
    }

    private void OnClickBackButton(Transform topMostCtrl)
    {
        NoticeMessageController.Instance.Show(TorchStringTable.Instance.GetString("cannot_use_back_button", true), 0);
    }

    private void OnBtnOK()
    {
        if(_isInProcess)
        {
            return;
        }

        // The coroutine is started by name, so renaming Process_RewardReq breaks this call.
        StartCoroutine("Process_RewardReq");
    }

//-------------------------------------

    private IEnumerator Process_RewardReq()
    {
        _isInProcess = true;
        TorchSpinner.Instance.ShowSpinner(true);

        // The tower reward is requested with rank number 0 and any other reward with 1.
        uint rankNo = 0;

        if(false == _isTower)
        {
            rankNo = 1;
        }

        // Cleared before sending, so the loop below waits for this request's answer rather than an
        // earlier one.
        _ans = null;

        // If the request cannot be sent, the spinner and busy flag are reset here, because the
        // cleanup at the end of the coroutine is skipped.
        if(false == Network.Instance.SendRankRewardReq(rankNo, OnRewardAns))
        {
            TorchSpinner.Instance.ShowSpinner(false);
            _isInProcess = false;
            ErrorPopup.ShowRequestFailed();

            yield break;
        }

        // Polls once per frame until OnRewardAns stores the answer.
        while(null == _ans)
        {
            yield return null;
        }

        switch(_ans.errorCode)
        {
            case RankRewardAns.Error.WRONG_RANK_GET_WEEK:
                showErrorMessage("reward_already_payed");
                break;

            case RankRewardAns.Error.WRONG_RANK_RANGE:
                showErrorMessage("reward_not_exist");
                break;

            case RankRewardAns.Error.None:
                payReward();
                break;

            default:
                showErrorMessage("request_failed");
                break;
        }

        TorchSpinner.Instance.ShowSpinner(false);
        _isInProcess = false;
    }

    private void payReward()
    {
        // Without stored reward data nothing is granted, but the season notice still follows.
        if(null == _reward)
        {
            showNextPopup();
            return;
        }

        // Only one currency is granted, BP before gem, matching the single slot that Show fills.
        if(_reward.rewardBp > 0)
        {
            ZensaDexData.BP += _reward.rewardBp;
        }

        else if(_reward.rewardGem > 0)
        {
            ZensaDexData.Gem += _reward.rewardGem;
        }

        if(_reward.itemType > 0)
        {
            TorchItemDef.ItemData itemData = JDItemTable.GetItemData((TorchItemDef.ItemType)_reward.itemType);

            if(null != itemData)
            {
                JDSaveData_v1.PerItemInfo perItemInfo = new JDSaveData_v1.PerItemInfo();
                perItemInfo.itemType = _reward.itemType;
                perItemInfo.stackCount = _reward.stackCount;

                ZensaDexData.AddSelCharItem(perItemInfo, true);
            }
        }

        // Refreshes the currency display, then calls Flush after all currency and item changes
        // have been made.
        GoldGemBPController.Instance.UpdateUI();
        ZensaDexData.Flush();

        if(_isTower)
        {
            ZensaDexData.ClearTowerLevel();
            UnlimitedTowerMenuController.Instance.refreshUI();
        }

        showNextPopup();
    }

    private void showErrorMessage(string errorMsg)
    {
        ModalDialogController resetPopup = UIRootController.CreateSimpleModalDialog(null, 1);
        resetPopup._btnBackground.Text = TorchStringTable.Instance.GetString("error", true); 
        resetPopup._textMessage.Text = TorchStringTable.Instance.GetString(errorMsg, true); 
        resetPopup._btnOK.Text = TorchStringTable.Instance.GetString("ok", true);
        resetPopup._flag = ModalDialogController.MB_OK;
        // OK on the error box leads to showNextPopup, so a failed claim still closes this dialog
        // and shows the reset notice.
        resetPopup._callbackOK = OnShowNextPopup;
        resetPopup.Show(true); 
    }

    private void OnRewardAns(RankRewardAns ans)
    {
        _ans = ans;
    }

    private void OnShowNextPopup(ModalDialogController dialog)
    {
        showNextPopup();
    }

    private void showNextPopup()
    {
        // Releases the modal state and the top-most registration taken in Show before showing the
        // notice.
        UIRootController.ShowLikeModal(transform, false);
        UIManager.instance.RemoveTopMostCtrl(transform);

        ModalDialogController resetPopup = UIRootController.CreateSimpleModalDialog(null, 2);
        resetPopup._btnBackground.Text = TorchStringTable.Instance.GetString("notice", true); 

        if(_isTower)
        {
            resetPopup._textMessage.Text = TorchStringTable.Instance.GetString("tower_level_init", true);
        }
        else
        {
            resetPopup._textMessage.Text = TorchStringTable.Instance.GetString("deathmatch_level_init", true);
        }

        resetPopup._btnOK.Text = TorchStringTable.Instance.GetString("ok", true);
        resetPopup._flag = ModalDialogController.MB_OK;
        // The dialog is destroyed only when the notice's OK is pressed.
        resetPopup._callbackOK = OnStartNextSeason;
        resetPopup.Show(true); 
    }

    private void OnStartNextSeason(ModalDialogController dialog)
    {
        Destroy(gameObject);
    }
}
