/*
 * Shows the OTP panel and runs a 60-second resend countdown that ticks once per second through
 * InvokeRepeating; submitting passes the code to AuthManager, and Hide stops the countdown.
 */
using UnityEngine;
using UnityEngine.UI;

public class SmsVerification : MonoBehaviour
{
    public static SmsVerification Instance;
    public GameObject panel;
    public InputField codeInput;
    public Button btnOtpResend;
    private int timerCount = 0;
    
   
    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        panel.SetActive(false);
    }

    public void Show()
    {
        if (IsInvoking("OtpTimerUpdate"))
        {
            CancelInvoke("OtpTimerUpdate");
        }
        panel.SetActive(true);
        // The count restarts at zero so each Show gives a full countdown.
        timerCount = 0;
        Otp_RendTimer();
    }

    public void Hide()
    {
        CancelInvoke("OtpTimerUpdate");
        panel.SetActive(false);
    }

    //resend time duration
    void Otp_RendTimer()
    {
        CancelInvoke("OtpTimerUpdate");
        btnOtpResend.interactable = false;
        btnOtpResend.GetComponentInChildren<Text>().fontSize = 17;
        btnOtpResend.GetComponentInChildren<Text>().text = "RESEND (" + 60 + ")";
        InvokeRepeating("OtpTimerUpdate", 0, 1);
    }


    void OtpTimerUpdate()
    {
        // Ticks show 60 down to 1. When the count reaches 60, the 60th tick, 59 seconds after the
        // first, re-enables the button with plain RESEND text.
        btnOtpResend.GetComponentInChildren<Text>().text = "RESEND (" + (60 - timerCount).ToString() + ")";
        timerCount += 1;
        if (timerCount >= 60)
        {
            CancelInvoke("OtpTimerUpdate");
            btnOtpResend.interactable = true;
            btnOtpResend.GetComponentInChildren<Text>().fontSize = 20;
            btnOtpResend.GetComponentInChildren<Text>().text = "RESEND";

        }
    }
    //click on submit button
    public void OnCodeSubmit()
    {
        // Only an empty field is rejected; length and digits are not checked here.
        if (string.IsNullOrEmpty(codeInput.text))
        {
            Toast.Instance.ShowError("Enter code!!");
            return;
        }
        Singleton<AuthManager>.Instance.VerifyReceivedPhoneCode(codeInput.text);
    }
}
