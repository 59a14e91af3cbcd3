/*
 * Starts phone sign-in: a non-empty number gets a +91 prefix and goes to AuthManager for
 * verification, after any current user is signed out.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoginWithPhoneNumber : MonoBehaviour
{
    public InputField PhoneNumberInput;
    public Button loginButton;

   
    //button click listener
    public void OnLoginClick()
    {
        // ToUpper does not change emptiness; only an empty field is rejected, and whitespace
        // passes.
        if (string.IsNullOrEmpty(PhoneNumberInput.text.ToUpper()))
        {
            Toast.Instance.ShowError("Enter Mobile Number..");
        }
        else
        {
            Login();
        }
    }

    //login phone with firebase
    void Login()
    {
        Singleton<AuthManager>.Instance.SignOut();
        var phoneNumber = "+91 " + PhoneNumberInput.text;
        Debug.LogError("Number :::: " + phoneNumber);
        Singleton<AuthManager>.Instance.VerifyPhoneNumber(phoneNumber, false);
    }

}
