/*
 * Runs a modal region picker whose choice is stored as an index in ZensaDexData.Settings_Server,
 * where -1 means nothing is chosen yet. Show saves a callback and opens the dialog; OnEnable fills
 * the localized labels and syncs the radios and OK button to the stored index. Each radio change
 * writes the new index and refreshes the UI. OnBtnOK closes the dialog, flushes the settings and
 * runs the saved callback once.
 */
using PridaRix;

public class ServerSelectMenuController : UnityEngine.MonoBehaviour
{
    public SpriteText   _textTitle;
    public SpriteText   _textMessage;
    public UIButton     _btnOK;
    public UIRadioBtn   _rdoAsia;
    public UIRadioBtn   _rdoEurope;
    public UIRadioBtn   _rdoAmerica;
    public UIRadioBtn   _rdoKorea;

    public delegate void OnSetServer();
    
    private OnSetServer _callback;
    
    // MonoBehaviour ------------------------------------------

    private void Awake()
    {
        // All four radios share one handler, which tells them apart by reference.
        _rdoAsia.SetValueChangedDelegate(OnSelectServer);
        _rdoEurope.SetValueChangedDelegate(OnSelectServer);
        _rdoAmerica.SetValueChangedDelegate(OnSelectServer);
        _rdoKorea.SetValueChangedDelegate(OnSelectServer);
    }

    private void OnEnable()
    {
        transform.BroadcastMessage("PositionOnScreen", UnityEngine.SendMessageOptions.DontRequireReceiver);

        _textTitle.Text   = TorchStringTable.Instance.GetString("server"       ,true);
        _textMessage.Text = TorchStringTable.Instance.GetString("select_server",true);

        _btnOK.Text        = TorchStringTable.Instance.GetString("ok"           ,true);
        _rdoAsia.Text      = TorchStringTable.Instance.GetString("asia"         ,true);
        _rdoAmerica.Text   = TorchStringTable.Instance.GetString("northamerica" ,true);
        _rdoEurope.Text    = TorchStringTable.Instance.GetString("europe"       ,true);
        _rdoKorea.Text     = TorchStringTable.Instance.GetString("korea"        ,true);

        // Runs after the labels are set so the radios and OK button match the stored index each
        // time the dialog is enabled.
        updateUI();
    }
    
    // Public -----------------------------------------------
    
    public void Show(OnSetServer callback)
    {
        _callback = callback;
        
        UIRootController.ShowLikeModal(transform, true);
    }
    
    // Private ------------------------------------------------
    
    private void updateUI()
    {
        // With no server chosen, OK is hidden so the dialog cannot be confirmed.
        if(ZensaDexData.Settings_Server == -1)
        {
            _btnOK.gameObject.SetActiveRecursively(false);
        }
        else
        {
            _btnOK.gameObject.SetActiveRecursively(true);

            // Index mapping: 0 Asia, 1 America, 2 Europe, 3 Korea; any other value leaves the
            // radios unchanged.
            switch( ZensaDexData.Settings_Server )
            {
                case 0:     _rdoAsia.Value      = true; break;
                case 1:     _rdoAmerica.Value   = true; break;
                case 2:     _rdoEurope.Value    = true; break;
                case 3:     _rdoKorea.Value     = true; break;
            }
        }
    }
    
    private void OnSelectServer(IUIObject obj)
    {
        UIRadioBtn radio = (UIRadioBtn) obj;
        // Calls where this radio was switched off are ignored, so only a selection writes the
        // setting.
        if( radio.Value == false )
            return;

        if (radio == _rdoAsia)
            ZensaDexData.Settings_Server = 0;
        else if (radio == _rdoAmerica)
            ZensaDexData.Settings_Server = 1;
        else if (radio == _rdoEurope)
            ZensaDexData.Settings_Server = 2;
        else
            ZensaDexData.Settings_Server = 3;

        updateUI();
    }
    
    private void OnBtnOK()
    {
        // Same rule as the hidden OK button: no confirmation without a chosen server.
        if( ZensaDexData.Settings_Server == -1 )
            return;
        
        UIRootController.ShowLikeModal(transform, false);

        ZensaDexData.FlushSettings();

        if (_callback != null)
            _callback();

        // Cleared so a later confirmation without a new Show does not run the old callback again.
        _callback = null;
    }
}
