/*
 * The scenes, as the player registers them: each creates the scene's GameObjects with their
 * MonoBehaviours and sets only the references that must be shared or counted; the stand-in engine
 * gives every other serialized reference a blank object of its type, as a scene file would.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>
        /// Maps each scene name to its builder. Player.Start calls this only once, behind its
        /// _started flag, before loading the first scene.
        /// </summary>
        public static void Register()
        {
            // Program loads "Login" when no scene is named, so this name must match that default.
            SceneManager.AddScene("Login", Login);
            SceneManager.AddScene("Dashboard", Dashboard);
            SceneManager.AddScene("Ludo", LudoScene);
            SceneManager.AddScene("Rummy", RummyScene);
            SceneManager.AddScene("RummyTutorial", RummyTutorial);
        }

        static void Login()
        {
            var controller = Add<LoginController>("LoginController");
            controller.configs = Resources.Load<ConnectionConfigs>("ConnectionConfigs");
            controller.sounds = Resources.Load<Sounds>("Sounds");
            Add<AuthManager>("AuthManager");
            Add<InitializeFirebase>("InitializeFirebase");
            Add<GameVersionController>("GameVersionController");
            Add<Common.SmartFoxErrorCode>("SmartFoxErrorCode");
            Add<AppUpdateHandler>("AppUpdateHandler").container = Panel("UpdateDialog");
            // The version binder comes first, and a TMP text is then added to the same object.
            Add<VersionTextBinder>("Version").gameObject.AddComponent<TextMeshProUGUI>();
            var manager = Add<LoginManager>("LoginManager");
            // SignUP and LoginUI are created inactive, and the manager keeps their GameObjects
            // rather than their components.
            manager.SignUP = Add<SignUPController>("SignUP", false).gameObject;
            manager.LoginUI = Add<LoginWithPhoneNumber>("LoginUI", false).gameObject;
            manager.VersionUI = Panel("VersionUI");
            manager.UnderMaintanceUI = Panel("UnderMaintanceUI");
            // Note lives under the hidden maintenance panel, so it only shows with that panel.
            manager.txtUnderMaintMesssage = Child<Text>(manager.UnderMaintanceUI, "Note");
            var input = Add<LoginInputController>("LoginInputController");
            // One toggle object is shared, through chained assignment, by both the input
            // controller and the manager.
            input.toggle1 = manager.toggle1 = Add<Toggle>("Disclaimer1");
            input.toggle2 = manager.toggle2 = Add<Toggle>("Disclaimer2");
            var sms = Add<SmsVerification>("SmsVerification");
            sms.panel = Panel("SmsPanel");
            // The code input and the resend button are children of the hidden SMS panel, and the
            // resend button has its own Text child.
            sms.codeInput = Child<InputField>(sms.panel, "Code");
            sms.btnOtpResend = Child<Button>(sms.panel, "Resend");
            Child<Text>(sms.btnOtpResend.gameObject, "Text");
            Dialogs();
        }

        /// <summary>Loading, Toast and AlertDialog, each with its texts inside its panel.</summary>
        static void Dialogs()
        {
            // Each builder adds its own Loading, Toast and AlertDialog when its scene is built.
            var loading = Add<Loading>("Loading");
            loading.panel = Panel("LoadingPanel");
            loading.messageText = Child<TextMeshProUGUI>(loading.panel, "Message");
            var toast = Add<Toast>("Toast");
            toast.panel = Panel("ToastPanel");
            toast.messageText = Child<TextMeshProUGUI>(toast.panel, "Message");
            var alert = Add<AlertDialog>("AlertDialog");
            alert.panel = Panel("AlertPanel");
            alert.txtTitle = Child<TextMeshProUGUI>(alert.panel, "Title");
            alert.txtMessage = Child<TextMeshProUGUI>(alert.panel, "Message");
        }

        /// <summary>
        /// Every call makes a new top-level object, and names are not checked for uniqueness;
        /// TapNamed takes the first active object with a matching name. With active false, the
        /// component is added to an already inactive object.
        /// </summary>
        static T Add<T>(string name, bool active = true) where T : Component
        {
            var gameObject = new GameObject(name);
            gameObject.SetActive(active);
            return gameObject.AddComponent<T>();
        }

        static T Child<T>(GameObject parent, string name) where T : Component
        {
            var child = Add<T>(name);
            // worldPositionStays is false, so the child keeps its local values. A child of a
            // hidden panel is active itself but inactive in the hierarchy.
            child.transform.SetParent(parent.transform, false);
            return child;
        }

        /// <summary>A panel that the scene starts hidden.</summary>
        static GameObject Panel(string name)
        {
            // A bare, hidden GameObject with no component, used as a parent or as a panel to show
            // later.
            var panel = new GameObject(name);
            panel.SetActive(false);
            return panel;
        }
    }
}
