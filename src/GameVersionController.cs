/*
 * Keeps what the app_version answer says of the support contacts and game settings in GameDefaults.
 */
public class GameVersionController : Singleton<GameVersionController>
{
    public void SetData(VersionData data)
    {
        GameDefaults.WHATSUPNO = data.number;
        GameDefaults.CONTACTEMAIL = data.email;
        GameDefaults.TOLLFREENO = data.toll_free_number;
        GameDefaults.game_settings = data.game_settings;
        GameDefaults.AdminFee = data.bot_config.admin_room_fee;
        GameDefaults.RaiseContactUpdates();
    }
}
