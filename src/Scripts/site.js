// Page helpers that the server output of PMIS calls.

// Shows or hides a panel and turns its chevron icon.
function TToggle(iconId, panelId) {
    var panel = document.getElementById(panelId), icon = document.getElementById(iconId);
    if (!panel) return;
    var hidden = panel.style.display === 'none';
    panel.style.display = hidden ? '' : 'none';
    if (icon) icon.className = icon.className.replace(hidden ? 'chevron-down' : 'chevron-up', hidden ? 'chevron-up' : 'chevron-down');
}

// Trial balances

// Human resources

// Statements: the "Overlay" chart type of Chart.js 1

// WBS

// Equipment
// Puts an item's code and values (the spans of its row) into the entry form, to save it under its code.
function EditEqItem(code) {
    $('[id$=txtEqItemCode1]').val(code);
    $.each({ dpFName: 'E_Name', dpFProject: 'P_Name', dpFOwner: 'O_Name', dpFType: 'E_Type' }, function (dp, span) {
        $('[id$=' + dp + ']').val($('#' + span + '_' + code).attr('val'));
    });
    $('[id$=txtFCount]').val($('#E_Count_' + code).text());
}

// Project progress

// Virtual tours
